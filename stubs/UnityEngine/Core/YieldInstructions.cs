// Stand-in for the Unity engine's yield instructions (UnityEngine namespace): what a coroutine
// may yield to wait (a frame, seconds, the end of the frame, a condition, another coroutine).
using System;
using System.Collections;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	/// A started coroutine; yield it to wait until it ends.
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_Owner;
		internal IEnumerator m_Root;
		internal string m_MethodName;
		internal readonly System.Collections.Generic.List<IEnumerator> m_Stack = new System.Collections.Generic.List<IEnumerator>();
		internal bool m_Done;
		internal bool m_Running;
		internal Coroutines.Wait m_Wait;
		internal int m_WaitFrame;
		internal float m_ResumeTime;
		internal Coroutine m_WaitingOn;
		internal readonly System.Collections.Generic.List<Coroutine> m_Waiters = new System.Collections.Generic.List<Coroutine>();

		internal Coroutine()
		{
		}
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public sealed class WaitForFixedUpdate : YieldInstruction
	{
	}

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }

		public object Current { get { return null; } }

		public bool MoveNext() { return keepWaiting; }

		public virtual void Reset() { }
	}

	public class WaitForSecondsRealtime : CustomYieldInstruction
	{
		private float m_WaitUntil = -1f;

		public float waitTime { get; set; }

		public WaitForSecondsRealtime(float time) { waitTime = time; }

		public override bool keepWaiting
		{
			get
			{
				if (m_WaitUntil < 0f)
					m_WaitUntil = Time.realtimeSinceStartup + waitTime;
				bool wait = Time.realtimeSinceStartup < m_WaitUntil;
				if (!wait) m_WaitUntil = -1f;
				return wait;
			}
		}

		public override void Reset() { m_WaitUntil = -1f; }
	}

	public sealed class WaitUntil : CustomYieldInstruction
	{
		private readonly Func<bool> m_Predicate;
		public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }
		public override bool keepWaiting { get { return !m_Predicate(); } }
	}

	public sealed class WaitWhile : CustomYieldInstruction
	{
		private readonly Func<bool> m_Predicate;
		public WaitWhile(Func<bool> predicate) { m_Predicate = predicate; }
		public override bool keepWaiting { get { return m_Predicate(); } }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal bool m_IsDone;
		public bool isDone { get { return m_IsDone; } }
		public float progress { get { return m_IsDone ? 1f : 0f; } }
		public bool allowSceneActivation { get; set; }
		public int priority { get; set; }
		public event Action<AsyncOperation> completed;

		internal void Complete()
		{
			m_IsDone = true;
			if (completed != null) completed(this);
		}
	}
}
