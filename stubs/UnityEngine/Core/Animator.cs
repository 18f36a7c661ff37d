// Stand-in for UnityEngine.Animator (Unity engine): keeps the parameters it is given; no
// animation runs, so its controller has no state machine behaviours to call.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
	}

	public sealed class Animator : Behaviour
	{
		private readonly Dictionary<string, int> m_Ints = new Dictionary<string, int>();
		private readonly Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();
		private readonly HashSet<string> m_Triggers = new HashSet<string>();

		/// Unity sets an animator up once its object is active and it is enabled.
		public bool isInitialized { get { return isActiveAndEnabled; } }

		public void SetInteger(string name, int value) { m_Ints[name] = value; }
		public void SetBool(string name, bool value) { m_Bools[name] = value; }
		public void SetTrigger(string name) { m_Triggers.Add(name); }

		public T[] GetBehaviours<T>() where T : StateMachineBehaviour { return new T[0]; }
	}
}
