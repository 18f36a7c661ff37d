using System;
using System.Collections.Generic;

namespace com.selmeren.util.support
{
	/// <summary>
	/// Keeps the running Timers and fires the due ones from the client's frame update, so timer
	/// actions run on the main thread. A running timer is held here, so it stays alive until it
	/// stops even when nothing else references it.
	/// </summary>
	public static class TimerManager
	{
		private static readonly List<Timer> running = new List<Timer>();

		internal static void register(Timer timer)
		{
			lock (running)
			{
				if (!running.Contains(timer))
				{
					running.Add(timer);
				}
			}
		}

		internal static void unregister(Timer timer)
		{
			lock (running)
			{
				running.Remove(timer);
			}
		}

		/// <summary>
		/// Fires every due timer in the order they were started. An exception from one timer's
		/// action is logged and does not keep the others from firing.
		/// </summary>
		public static void update()
		{
			Timer[] timers;
			lock (running)
			{
				if (running.Count == 0)
				{
					return;
				}
				timers = running.ToArray();
			}
			long now = JavaSystem.currentTimeMillis();
			foreach (Timer timer in timers)
			{
				try
				{
					timer.tick(now);
				}
				catch (Exception e)
				{
					Logger.error(e, "Timer action failed");
				}
			}
		}

		/// <summary>
		/// With all false, timers marked KeepOnReconnect keep running.
		/// </summary>
		public static void stopAllTimers(bool all)
		{
			Timer[] timers;
			lock (running)
			{
				timers = running.ToArray();
			}
			foreach (Timer timer in timers)
			{
				if (all || !timer.KeepOnReconnect)
				{
					timer.stop();
				}
			}
		}
	}
}
