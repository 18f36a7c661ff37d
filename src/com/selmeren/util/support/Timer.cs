using System;

namespace com.selmeren.util.support
{
	/// <summary>
	/// A Swing-style timer driven by the client's frame loop (TimerManager.update), so its actions
	/// run on the main thread. Delays are in milliseconds. start() fires first after the initial
	/// delay, which the constructor sets equal to the delay; later fires follow every delay while
	/// repeats is on (the default). setDelay only affects the fires after the next one. A one-shot
	/// timer counts as stopped by the time its action runs, so the action may start it again.
	/// </summary>
	public class Timer
	{
		private readonly SmartWeakEvent<Action> actionPerformedWeak = new SmartWeakEvent<Action>();

		private int delay;
		private int initialDelay;
		private bool repeats = true;
		private bool running;
		private long nextFireTime;

		/// <summary>
		/// Listeners held strongly.
		/// </summary>
		public event Action ActionPerformed;

		/// <summary>
		/// Listeners held weakly: subscribing does not keep the listener's object alive.
		/// </summary>
		public event Action ActionPerformedWeak
		{
			add { actionPerformedWeak.Add(value); }
			remove { actionPerformedWeak.Remove(value); }
		}

		/// <summary>
		/// A timer marked so survives TimerManager.stopAllTimers(false), which runs when the
		/// connection is lost or remade.
		/// </summary>
		public bool KeepOnReconnect { get; set; }

		public Timer(int delay)
		{
			this.delay = delay;
			this.initialDelay = delay;
		}

		public Timer(int delay, Action action, bool repeats) : this(delay)
		{
			ActionPerformed += action;
			this.repeats = repeats;
		}

		/// <summary>
		/// Does nothing while the timer runs.
		/// </summary>
		public void start()
		{
			if (running)
			{
				return;
			}
			running = true;
			nextFireTime = JavaSystem.currentTimeMillis() + Math.Max(0, initialDelay);
			TimerManager.register(this);
		}

		public void stop()
		{
			if (!running)
			{
				return;
			}
			running = false;
			TimerManager.unregister(this);
		}

		/// <summary>
		/// Drops any pending fire and counts the initial delay again from now.
		/// </summary>
		public void restart()
		{
			stop();
			start();
		}

		public bool isRunning()
		{
			return running;
		}

		public void setDelay(int delay)
		{
			this.delay = delay;
		}

		public int getDelay()
		{
			return delay;
		}

		public void setInitialDelay(int initialDelay)
		{
			this.initialDelay = initialDelay;
		}

		public void setRepeats(bool repeats)
		{
			this.repeats = repeats;
		}

		/// <summary>
		/// Called by TimerManager each frame. Fires at most once a frame: a timer that fell
		/// behind (a long frame, a paused app) fires once and counts the next delay from now.
		/// </summary>
		internal void tick(long now)
		{
			if (!running || now < nextFireTime)
			{
				return;
			}
			if (repeats)
			{
				nextFireTime += Math.Max(0, delay);
				if (nextFireTime <= now)
				{
					nextFireTime = now + Math.Max(0, delay);
				}
			}
			else
			{
				stop();
			}

			Action action = ActionPerformed;
			if (action != null)
			{
				action();
			}
			actionPerformedWeak.Raise(null);
		}
	}
}
