// Stand-in for UnityEngine.Animator (Unity engine): keeps its parameters and the state asked
// for; no animation runs, so no state machine behaviour is called.
using System.Collections.Generic;

namespace UnityEngine
{
	public class RuntimeAnimatorController : Object
	{
		public AnimationClip[] animationClips { get { return new AnimationClip[0]; } }
	}

	public struct AnimatorStateInfo
	{
		internal int m_Name;
		internal float m_NormalizedTime;
		internal float m_Length;

		public int fullPathHash { get { return m_Name; } }
		public int shortNameHash { get { return m_Name; } }
		public int nameHash { get { return m_Name; } }
		public float normalizedTime { get { return m_NormalizedTime; } }
		public float length { get { return m_Length; } }
		public float speed { get { return 1f; } }
		public bool loop { get { return false; } }
		public bool IsName(string name) { return Animator.StringToHash(name) == m_Name; }
		public bool IsTag(string tag) { return false; }
	}

	public sealed class Animator : Behaviour
	{
		private readonly Dictionary<int, float> m_Floats = new Dictionary<int, float>();
		private readonly Dictionary<int, int> m_Ints = new Dictionary<int, int>();
		private readonly Dictionary<int, bool> m_Bools = new Dictionary<int, bool>();
		private readonly HashSet<int> m_Triggers = new HashSet<int>();
		private int m_State;

		[field: SerializeField] public RuntimeAnimatorController runtimeAnimatorController { get; set; }
		[field: SerializeField] public float speed { get; set; } = 1f;
		[field: SerializeField] public bool applyRootMotion { get; set; }
		public bool isInitialized { get { return isActiveAndEnabled; } }
		public bool hasBoundPlayables { get { return false; } }
		public int layerCount { get { return 1; } }
		[field: SerializeField] public AnimatorUpdateMode updateMode { get; set; }
		[field: SerializeField] public AnimatorCullingMode cullingMode { get; set; }
		public bool keepAnimatorControllerStateOnDisable { get; set; }

		public static int StringToHash(string name)
		{
			// Unity hashes names with CRC32.
			uint crc = 0xFFFFFFFFu;
			foreach (byte b in System.Text.Encoding.UTF8.GetBytes(name ?? ""))
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320u ^ (crc >> 1) : crc >> 1;
			}
			return (int)(crc ^ 0xFFFFFFFFu);
		}

		public void SetFloat(string name, float value) { m_Floats[StringToHash(name)] = value; }
		public void SetFloat(int id, float value) { m_Floats[id] = value; }
		public float GetFloat(string name) { return GetFloat(StringToHash(name)); }
		public float GetFloat(int id) { float v; return m_Floats.TryGetValue(id, out v) ? v : 0f; }
		public void SetInteger(string name, int value) { m_Ints[StringToHash(name)] = value; }
		public void SetInteger(int id, int value) { m_Ints[id] = value; }
		public int GetInteger(string name) { return GetInteger(StringToHash(name)); }
		public int GetInteger(int id) { int v; return m_Ints.TryGetValue(id, out v) ? v : 0; }
		public void SetBool(string name, bool value) { m_Bools[StringToHash(name)] = value; }
		public void SetBool(int id, bool value) { m_Bools[id] = value; }
		public bool GetBool(string name) { return GetBool(StringToHash(name)); }
		public bool GetBool(int id) { bool v; return m_Bools.TryGetValue(id, out v) && v; }
		public void SetTrigger(string name) { m_Triggers.Add(StringToHash(name)); }
		public void SetTrigger(int id) { m_Triggers.Add(id); }
		public void ResetTrigger(string name) { m_Triggers.Remove(StringToHash(name)); }
		public void ResetTrigger(int id) { m_Triggers.Remove(id); }

		public void Play(string stateName) { Play(StringToHash(stateName), -1, 0f); }
		public void Play(string stateName, int layer) { Play(StringToHash(stateName), layer, 0f); }
		public void Play(string stateName, int layer, float normalizedTime) { Play(StringToHash(stateName), layer, normalizedTime); }
		public void Play(int stateNameHash, int layer, float normalizedTime) { m_State = stateNameHash; }
		public void CrossFade(string stateName, float transitionDuration) { Play(stateName); }
		public void CrossFade(string stateName, float transitionDuration, int layer) { Play(stateName, layer); }
		public void Rebind() { m_Triggers.Clear(); m_State = 0; }
		public void Update(float deltaTime) { }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			AnimatorStateInfo info = new AnimatorStateInfo();
			info.m_Name = m_State;
			info.m_NormalizedTime = 1f;
			info.m_Length = 0f;
			return info;
		}

		public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }
		public bool IsInTransition(int layerIndex) { return false; }

		public T[] GetBehaviours<T>() where T : StateMachineBehaviour { return new T[0]; }
		public T GetBehaviour<T>() where T : StateMachineBehaviour { return null; }
	}

	public enum AnimatorUpdateMode { Normal = 0, AnimatePhysics = 1, UnscaledTime = 2 }
	public enum AnimatorCullingMode { AlwaysAnimate = 0, CullUpdateTransforms = 1, CullCompletely = 2 }
}
