// Stand-in for UnityEngine.MonoBehaviour (Unity engine): a script component. The stand-in calls
// its messages (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy, ...) by name,
// as Unity does, and runs its coroutines and Invoke calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken;
		internal bool m_Started;
		internal bool m_OnEnableCalled;
		internal readonly List<Coroutine> m_Coroutines = new List<Coroutine>();
		internal readonly List<Invocation> m_Invokes = new List<Invocation>();

		public bool useGUILayout { get; set; }

		public static void print(object message) { Debug.Log(message); }

		// --- coroutines ---

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null)
				throw new NullReferenceException("routine is null");
			return Coroutines.Start(this, routine, null);
		}

		[Obsolete("StartCoroutine_Auto has been deprecated. Use StartCoroutine instead (UnityUpgradable) -> StartCoroutine([mscorlib] System.Collections.IEnumerator)", false)]
		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }

		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Messages.FindMethod(GetType(), methodName);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			ParameterInfo[] ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new object[] { value };
			IEnumerator routine = (IEnumerator)m.Invoke(this, args);
			return Coroutines.Start(this, routine, methodName);
		}

		public void StopCoroutine(IEnumerator routine)
		{
			if (routine == null) return;
			foreach (Coroutine c in m_Coroutines.ToArray())
				if (c.m_Root == routine)
					Coroutines.Stop(c);
		}

		public void StopCoroutine(Coroutine routine)
		{
			if ((object)routine == null) return;
			if (routine.m_Owner == this)
				Coroutines.Stop(routine);
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in m_Coroutines.ToArray())
				if (c.m_MethodName == methodName)
					Coroutines.Stop(c);
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in m_Coroutines.ToArray())
				Coroutines.Stop(c);
		}

		// --- Invoke ---

		public void Invoke(string methodName, float time)
		{
			InvokeRepeating(methodName, time, -1f);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			MethodInfo m = Messages.FindMethod(GetType(), methodName);
			if (m == null)
			{
				Debug.LogError("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called.");
				return;
			}
			Invocation inv = new Invocation();
			inv.m_Method = m;
			inv.m_Name = methodName;
			inv.m_Time = Time.time + Mathf.Max(0f, time);
			inv.m_Repeat = repeatRate;
			inv.m_Frame = Time.frameCount;
			m_Invokes.Add(inv);
			Coroutines.RegisterInvoker(this);
		}

		public void CancelInvoke()
		{
			m_Invokes.Clear();
		}

		public void CancelInvoke(string methodName)
		{
			m_Invokes.RemoveAll(i => i.m_Name == methodName);
		}

		public bool IsInvoking()
		{
			return m_Invokes.Count > 0;
		}

		public bool IsInvoking(string methodName)
		{
			return m_Invokes.Exists(i => i.m_Name == methodName);
		}
	}

	/// One pending Invoke/InvokeRepeating call of a MonoBehaviour.
	internal sealed class Invocation
	{
		internal MethodInfo m_Method;
		internal string m_Name;
		internal float m_Time;
		internal float m_Repeat;
		internal int m_Frame;
	}
}
