// Stand-in for UnityEngine.MonoBehaviour (Unity engine): a script component. The stand-in calls
// its messages (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy, ...) by name,
// as Unity does, and runs its coroutines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken;
		internal bool m_Started;
		internal bool m_OnEnableCalled;
		internal readonly List<Coroutine> m_Coroutines = new List<Coroutine>();

		/// Runs the routine to its first yield now; null when the object is inactive.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null)
				throw new NullReferenceException("routine is null");
			return Coroutines.Start(this, routine);
		}

		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine c in m_Coroutines.ToArray())
				if (c.m_Root == routine)
					Coroutines.Stop(c);
		}

		public void StopCoroutine(Coroutine routine)
		{
			if ((object)routine != null && routine.m_Owner == this)
				Coroutines.Stop(routine);
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in m_Coroutines.ToArray())
				Coroutines.Stop(c);
		}
	}
}
