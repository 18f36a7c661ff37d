// Part of the Unity engine stand-in (no Unity counterpart): runs coroutines as Unity does. A
// coroutine runs to its first yield at once; then null waits a frame, WaitForSeconds waits on
// Time.time, WaitForEndOfFrame until the frame's end, a Coroutine until it ends, and a yielded
// IEnumerator (CustomYieldInstruction and WWW among them) runs nested until it ends.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	internal static class Coroutines
	{
		internal enum Wait { None, NextFrame, Seconds, EndOfFrame, Coroutine }

		private static readonly List<Coroutine> s_Running = new List<Coroutine>();

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			if (owner.m_Destroyed)
				return null;
			if (!owner.m_GameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine();
			c.m_Owner = owner;
			c.m_Root = routine;
			c.m_Stack.Add(routine);
			owner.m_Coroutines.Add(c);
			s_Running.Add(c);
			Step(c);
			return c;
		}

		internal static void Stop(Coroutine c)
		{
			if (c.m_Done) return;
			Finish(c);
		}

		private static void Finish(Coroutine c)
		{
			c.m_Done = true;
			c.m_Stack.Clear();
			if ((object)c.m_Owner != null)
				c.m_Owner.m_Coroutines.Remove(c);
			s_Running.Remove(c);
			if ((object)c.m_WaitingOn != null)
				c.m_WaitingOn.m_Waiters.Remove(c);
			Coroutine[] waiters = c.m_Waiters.ToArray();
			c.m_Waiters.Clear();
			// A coroutine that waited on this one goes on at once (after a stopped one, too).
			foreach (Coroutine w in waiters)
				if (!w.m_Done && w.m_Wait == Wait.Coroutine && (object)w.m_WaitingOn == c)
				{
					w.m_WaitingOn = null;
					w.m_Wait = Wait.None;
					if (!w.m_Owner.m_Destroyed && w.m_Owner.m_GameObject.activeInHierarchy)
						Step(w);
				}
		}

		/// Runs the coroutine until its next wait.
		private static void Step(Coroutine c)
		{
			if (c.m_Running || c.m_Done) return;
			c.m_Running = true;
			try
			{
				while (!c.m_Done)
				{
					if (c.m_Stack.Count == 0)
					{
						Finish(c);
						return;
					}
					IEnumerator top = c.m_Stack[c.m_Stack.Count - 1];
					bool more;
					try
					{
						more = top.MoveNext();
					}
					catch (Exception e)
					{
						Debug.LogException(e);
						Finish(c);
						return;
					}
					if (c.m_Done) return;
					if (!more)
					{
						c.m_Stack.RemoveAt(c.m_Stack.Count - 1);
						continue;
					}
					object y = top.Current;
					if (y == null)
					{
						WaitFrame(c);
						return;
					}
					if (y is WaitForSeconds)
					{
						c.m_Wait = Wait.Seconds;
						c.m_WaitFrame = Time.frameCount;
						c.m_ResumeTime = Time.time + ((WaitForSeconds)y).m_Seconds;
						return;
					}
					if (y is WaitForEndOfFrame)
					{
						c.m_Wait = Wait.EndOfFrame;
						c.m_WaitFrame = Time.frameCount;
						return;
					}
					Coroutine other = y as Coroutine;
					if ((object)other != null)
					{
						if (other.m_Done) continue;
						c.m_Wait = Wait.Coroutine;
						c.m_WaitingOn = other;
						other.m_Waiters.Add(c);
						return;
					}
					IEnumerator nested = y as IEnumerator;
					if (nested != null)
					{
						c.m_Stack.Add(nested);
						continue;
					}
					// Anything else (true, false, any value) waits a frame.
					WaitFrame(c);
					return;
				}
			}
			finally
			{
				c.m_Running = false;
			}
		}

		private static void WaitFrame(Coroutine c)
		{
			c.m_Wait = Wait.NextFrame;
			c.m_WaitFrame = Time.frameCount;
		}

		private static bool Runnable(Coroutine c)
		{
			return !c.m_Done && !c.m_Owner.m_Destroyed && c.m_Owner.m_GameObject.activeInHierarchy;
		}

		/// After Update: resumes coroutines waiting on a frame or on seconds.
		internal static void RunUpdatePhase()
		{
			foreach (Coroutine c in s_Running.ToArray())
			{
				if (!Runnable(c) || c.m_WaitFrame >= Time.frameCount) continue;
				if (c.m_Wait == Wait.NextFrame || (c.m_Wait == Wait.Seconds && Time.time >= c.m_ResumeTime))
				{
					c.m_Wait = Wait.None;
					Step(c);
				}
			}
		}

		/// At the frame's end: resumes coroutines waiting on WaitForEndOfFrame.
		internal static void RunEndOfFramePhase()
		{
			foreach (Coroutine c in s_Running.ToArray())
				if (Runnable(c) && c.m_Wait == Wait.EndOfFrame)
				{
					c.m_Wait = Wait.None;
					Step(c);
				}
		}
	}
}
