using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace com.selmeren.util
{
	/// <summary>
	/// An event that holds its listeners weakly: a listener's object may be collected while it is
	/// still subscribed, and its entry is then dropped. Static methods are held as they are. An
	/// anonymous method that captures local variables lives in a compiler-made object that nothing
	/// else references, so such a listener is held strongly instead; otherwise it would vanish at
	/// the next collection.
	/// </summary>
	public sealed class SmartWeakEvent<T> where T : class
	{
		private readonly List<EventEntry> eventEntries = new List<EventEntry>();

		/// <summary>
		/// Listeners whose target is a closure object, held strongly.
		/// </summary>
		private readonly List<Delegate> strongEntries = new List<Delegate>();

		static SmartWeakEvent()
		{
			if (!typeof(Delegate).IsAssignableFrom(typeof(T)))
			{
				throw new ArgumentException(typeof(T) + " is not a delegate type");
			}
		}

		public void Add(T handler)
		{
			if (handler == null)
			{
				return;
			}
			lock (eventEntries)
			{
				RemoveDeadEntries();
				foreach (Delegate d in ((Delegate) (object) handler).GetInvocationList())
				{
					object target = d.Target;
					if (target != null && target.GetType().IsDefined(typeof(CompilerGeneratedAttribute), false))
					{
						strongEntries.Add(d);
					}
					else
					{
						eventEntries.Add(new EventEntry(d.Method, target != null ? new WeakReference(target) : null));
					}
				}
			}
		}

		/// <summary>
		/// Removes the last subscription of the same method on the same object, as -= does for an
		/// ordinary event.
		/// </summary>
		public void Remove(T handler)
		{
			if (handler == null)
			{
				return;
			}
			lock (eventEntries)
			{
				foreach (Delegate d in ((Delegate) (object) handler).GetInvocationList())
				{
					int strong = strongEntries.LastIndexOf(d);
					if (strong >= 0)
					{
						strongEntries.RemoveAt(strong);
						continue;
					}
					object target = d.Target;
					for (int i = eventEntries.Count - 1; i >= 0; i--)
					{
						EventEntry entry = eventEntries[i];
						if (entry.TargetMethod != d.Method)
						{
							continue;
						}
						object entryTarget = entry.TargetReference != null ? entry.TargetReference.Target : null;
						if (ReferenceEquals(entryTarget, target) && (entry.TargetReference != null) == (target != null))
						{
							eventEntries.RemoveAt(i);
							break;
						}
					}
				}
			}
		}

		public bool HasAliveListeners()
		{
			lock (eventEntries)
			{
				RemoveDeadEntries();
				return eventEntries.Count > 0 || strongEntries.Count > 0;
			}
		}

		/// <summary>
		/// Calls every live listener in the order they were added, the weakly held ones first. The
		/// arguments are passed as given; null stands for no arguments (or nulls for all of them).
		/// A listener may add or remove listeners while this runs; that takes effect from the next
		/// raise.
		/// </summary>
		public void Raise(params object[] args)
		{
			List<KeyValuePair<MethodInfo, object>> calls = new List<KeyValuePair<MethodInfo, object>>();
			List<Delegate> strong;
			lock (eventEntries)
			{
				RemoveDeadEntries();
				foreach (EventEntry entry in eventEntries)
				{
					object target = null;
					if (entry.TargetReference != null)
					{
						target = entry.TargetReference.Target;
						if (target == null)
						{
							continue;
						}
					}
					calls.Add(new KeyValuePair<MethodInfo, object>(entry.TargetMethod, target));
				}
				strong = new List<Delegate>(strongEntries);
			}

			foreach (KeyValuePair<MethodInfo, object> call in calls)
			{
				Invoke(call.Key, call.Value, args);
			}
			foreach (Delegate d in strong)
			{
				Invoke(d.Method, d.Target, args);
			}
		}

		private static void Invoke(MethodInfo method, object target, object[] args)
		{
			object[] callArgs = args ?? new object[method.GetParameters().Length];
			try
			{
				method.Invoke(target, callArgs);
			}
			catch (TargetInvocationException e)
			{
				// The listener's own exception is rethrown with its stack trace.
				ExceptionDispatchInfo.Capture(e.InnerException ?? e).Throw();
			}
		}

		private void RemoveDeadEntries()
		{
			eventEntries.RemoveAll(entry => entry.TargetReference != null && !entry.TargetReference.IsAlive);
		}
	}
}
