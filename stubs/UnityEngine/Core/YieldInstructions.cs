// Stand-in for the Unity engine's yield instructions (UnityEngine namespace): what a coroutine
// may yield to wait (seconds, the end of the frame, another coroutine, a custom condition).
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

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }

		public object Current { get { return null; } }

		public bool MoveNext() { return keepWaiting; }

		public void Reset() { }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal bool m_IsDone;
		public bool isDone { get { return m_IsDone; } }
	}
}
