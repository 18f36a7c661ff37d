// Part of the Unity engine stand-in (no Unity counterpart): finds and calls a script's messages
// (Awake, Start, Update, OnEnable, ...) by name, private or public, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Messages
	{
		private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		private static readonly Dictionary<Type, Dictionary<string, MethodInfo>> s_Cache = new Dictionary<Type, Dictionary<string, MethodInfo>>();

		/// The most derived instance method of that name (a parameterless one first), or null.
		internal static MethodInfo FindMethod(Type type, string name)
		{
			Dictionary<string, MethodInfo> byName;
			if (!s_Cache.TryGetValue(type, out byName))
				s_Cache[type] = byName = new Dictionary<string, MethodInfo>();
			MethodInfo found;
			if (byName.TryGetValue(name, out found))
				return found;
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				MethodInfo withArg = null;
				foreach (MethodInfo m in t.GetMethods(Flags))
				{
					if (m.Name != name || m.IsGenericMethodDefinition) continue;
					int n = m.GetParameters().Length;
					if (n == 0) { found = m; break; }
					if (n == 1 && withArg == null) withArg = m;
				}
				if (found == null) found = withArg;
				if (found != null) break;
			}
			byName[name] = found;
			return found;
		}

		/// Calls the message if the script has it; exceptions are logged, as Unity does. A
		/// message that returns IEnumerator (Start, for one) runs as a coroutine.
		internal static bool Call(MonoBehaviour b, string name, object arg = null)
		{
			MethodInfo m = FindMethod(b.GetType(), name);
			if (m == null) return false;
			Invoke(b, m, arg);
			return true;
		}

		private static void Invoke(MonoBehaviour b, MethodInfo m, object arg)
		{
			object result;
			try
			{
				result = m.Invoke(b, m.GetParameters().Length == 0 ? null : new object[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
				return;
			}
			catch (ArgumentException e)
			{
				Debug.LogException(e);
				return;
			}
			IEnumerator routine = result as IEnumerator;
			if (routine != null && !b.m_Destroyed && b.gameObject.activeInHierarchy)
				Coroutines.Start(b, routine);
		}
	}
}
