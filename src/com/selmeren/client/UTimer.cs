namespace com.selmeren.client
{
	using System;
	using UnityEngine;
	using com.selmeren.util;

	/// <summary>
	/// Repeating timer driven by the frame loop: while started it raises ActionPerformedWeak every
	/// delay seconds (at most once a frame), until stopped.
	/// </summary>
	public class UTimer : MonoBehaviour
	{
		private readonly SmartWeakEvent<Action> actionPerformedWeak = new SmartWeakEvent<Action>();

		/// <summary>
		/// Raised on each tick. Listeners are held weakly: subscribing does not keep the
		/// listener's object alive.
		/// </summary>
		public event Action ActionPerformedWeak
		{
			add { actionPerformedWeak.Add(value); }
			remove { actionPerformedWeak.Remove(value); }
		}

		private float delay = 1f;

		private float nextTick;

		private bool started;

		protected bool Started
		{
			get { return started; }
		}

		/// <summary>
		/// Sets the interval in seconds; a running timer keeps its current tick.
		/// </summary>
		public void SetDelay(float seconds)
		{
			delay = seconds;
		}

		/// <summary>
		/// Starts counting from now; the first tick comes one delay later.
		/// </summary>
		public void StartTimer()
		{
			started = true;
			nextTick = Time.time + delay;
		}

		public void StopTimer()
		{
			started = false;
		}

		/// <summary>
		/// Stops and starts again, so the next tick is one full delay away.
		/// </summary>
		public void Restart()
		{
			StopTimer();
			StartTimer();
		}

		protected virtual void Update()
		{
			if (!started || Time.time < nextTick)
			{
				return;
			}
			nextTick = Time.time + delay;
			actionPerformedWeak.Raise();
		}
	}
}
