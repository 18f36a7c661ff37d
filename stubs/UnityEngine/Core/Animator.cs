// Stand-in for UnityEngine.Animator (Unity engine): keeps the parameters it is given. No clip
// runs; what a prefab's controller does that the code waits for is given by its prefab sheet
// (see PrefabSheet): when the animator is given a parameter (a trigger, a bool set true, an int
// set to non-zero, or an int or a bool set to the value that a line names: "param=n",
// "param=false") that an "event", "exit", "scale", "show" or "hide" line names for its object,
// the clip "plays" until the next frame; then the animation event is sent to the scripts on the
// animator's object, the StateMachineBehaviours of the state get OnStateExit, the object takes
// the scale that the clip ends with, and the objects below it that the clip shows or hides turn
// active or inactive. An animator that is not active and enabled by then drops the clip, as a
// disabled animator resets its controller.
using System;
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
		private readonly Dictionary<string, StateMachineBehaviour> m_Behaviours = new Dictionary<string, StateMachineBehaviour>();
		private readonly List<PrefabSheet.AnimatorLine> m_Playing = new List<PrefabSheet.AnimatorLine>();
		private int m_PlayedFrame;

		private static readonly List<Animator> s_Playing = new List<Animator>();

		static Animator()
		{
			EngineLoop.FrameHook += EndClips;
		}

		/// Unity sets an animator up once its object is active and it is enabled.
		public bool isInitialized { get { return isActiveAndEnabled; } }

		public void SetInteger(string name, int value)
		{
			m_Ints[name] = value;
			if (value != 0) Play(name);
			Play(name + "=" + value);
		}

		public void SetBool(string name, bool value)
		{
			m_Bools[name] = value;
			Play(value ? name : name + "=false");
		}

		public void SetTrigger(string name)
		{
			m_Triggers.Add(name);
			Play(name);
		}

		/// The behaviours of the controller's states, as the prefab sheet's "exit" lines give
		/// them; the same instances on every call.
		public T[] GetBehaviours<T>() where T : StateMachineBehaviour
		{
			List<T> list = new List<T>();
			foreach (PrefabSheet.AnimatorLine l in Lines())
			{
				if (!l.IsExit) continue;
				StateMachineBehaviour b = StateBehaviour(l.Target);
				if (b is T && !list.Contains((T)b))
					list.Add((T)b);
			}
			return list.ToArray();
		}

		private List<PrefabSheet.AnimatorLine> Lines()
		{
			GameObject go = gameObject;
			if (go.m_Sheet == null)
				return new List<PrefabSheet.AnimatorLine>();
			string n = go.name;
			if (n.EndsWith("(Clone)"))
				n = n.Substring(0, n.Length - "(Clone)".Length);
			return go.m_Sheet.AnimatorLines(n);
		}

		private StateMachineBehaviour StateBehaviour(string typeName)
		{
			StateMachineBehaviour b;
			if (m_Behaviours.TryGetValue(typeName, out b))
				return b;
			Type t = Placeholders.FindSubclass(typeof(StateMachineBehaviour), typeName);
			if (t == null)
			{
				Debug.LogWarning("Prefab sheet: no StateMachineBehaviour " + typeName);
				return null;
			}
			b = (StateMachineBehaviour)Activator.CreateInstance(t, true);
			m_Behaviours[typeName] = b;
			return b;
		}

		private void Play(string parameter)
		{
			bool any = false;
			foreach (PrefabSheet.AnimatorLine l in Lines())
				if (l.Parameter == parameter)
				{
					m_Playing.Add(l);
					any = true;
				}
			if (!any) return;
			m_PlayedFrame = Time.frameCount;
			if (!s_Playing.Contains(this))
				s_Playing.Add(this);
		}

		/// Each frame: the clips played before this frame end on the animators that run.
		private static void EndClips()
		{
			foreach (Animator a in s_Playing.ToArray())
			{
				if (a.m_Destroyed)
				{
					s_Playing.Remove(a);
					continue;
				}
				if (!a.isActiveAndEnabled)
				{
					// A disabled animator resets its controller: what it was playing and the
					// triggers it was given are gone.
					s_Playing.Remove(a);
					a.m_Playing.Clear();
					a.m_Triggers.Clear();
					continue;
				}
				if (a.m_PlayedFrame >= Time.frameCount)
					continue;
				s_Playing.Remove(a);
				PrefabSheet.AnimatorLine[] ended = a.m_Playing.ToArray();
				a.m_Playing.Clear();
				foreach (PrefabSheet.AnimatorLine l in ended)
				{
					if (l.IsShow || l.IsHide)
					{
						a.transform.Find(l.Target).gameObject.SetActive(l.IsShow);
						continue;
					}
					if (l.IsScale)
					{
						float s = float.Parse(l.Target, System.Globalization.CultureInfo.InvariantCulture);
						a.transform.localScale = new Vector3(s, s, s);
						continue;
					}
					if (!l.IsExit)
					{
						foreach (MonoBehaviour mb in a.gameObject.GetComponents<MonoBehaviour>())
							if (!mb.m_Destroyed)
								Messages.Call(mb, l.Target);
						continue;
					}
					StateMachineBehaviour b = a.StateBehaviour(l.Target);
					if (b == null) continue;
					try
					{
						b.OnStateExit(a, new AnimatorStateInfo(), 0);
					}
					catch (Exception e)
					{
						Debug.LogException(e);
					}
				}
			}
		}
	}
}
