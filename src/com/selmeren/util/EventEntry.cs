/*
 * Pairs a reflected method with a weak reference to its target, so holding the entry does not keep
 * that target alive.
 */
using System;
using System.Reflection;

namespace com.selmeren.util
{
	internal class EventEntry
	{
		public readonly MethodInfo TargetMethod;
		public readonly WeakReference TargetReference;

		public EventEntry(MethodInfo targetMethod, WeakReference targetReference)
		{
			TargetMethod = targetMethod;
			TargetReference = targetReference;
		}
	}
}
