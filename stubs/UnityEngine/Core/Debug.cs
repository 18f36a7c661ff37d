// Stand-in for UnityEngine.Debug (Unity engine): Log writes to standard output; warnings,
// errors and exceptions to standard error.
using System;

namespace UnityEngine
{
	public class Debug
	{
		private static readonly object s_Lock = new object();

		private static void Write(bool error, string prefix, object message)
		{
			string text = prefix + (message == null ? "Null" : message.ToString());
			lock (s_Lock)
			{
				if (error)
					Console.Error.WriteLine(text);
				else
					Console.Out.WriteLine(text);
			}
		}

		public static void Log(object message) { Write(false, "", message); }
		public static void LogWarning(object message) { Write(true, "Warning: ", message); }
		public static void LogError(object message) { Write(true, "Error: ", message); }
		public static void LogException(Exception exception) { Write(true, "", exception); }
	}
}
