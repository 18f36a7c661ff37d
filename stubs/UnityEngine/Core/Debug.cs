// Stand-in for UnityEngine.Debug (Unity engine): Log goes to standard output, warnings, errors
// and exceptions to standard error; Application.logMessageReceived sees every message.
using System;

namespace UnityEngine
{
	public class Debug
	{
		private static readonly object s_Lock = new object();

		public static bool isDebugBuild { get { return true; } }

		internal static void Write(LogType type, object message, Object context)
		{
			string text = message == null ? "Null" : message.ToString();
			string stack = type == LogType.Log ? "" : Environment.StackTrace;
			lock (s_Lock)
			{
				switch (type)
				{
					case LogType.Log:
						Console.Out.WriteLine(text);
						break;
					case LogType.Warning:
						Console.Error.WriteLine("Warning: " + text);
						break;
					case LogType.Exception:
						Console.Error.WriteLine(text);
						break;
					default:
						Console.Error.WriteLine("Error: " + text);
						break;
				}
			}
			Application.RaiseLog(text, stack, type);
		}

		public static void Log(object message) { Write(LogType.Log, message, null); }
		public static void Log(object message, Object context) { Write(LogType.Log, message, context); }
		public static void LogFormat(string format, params object[] args) { Write(LogType.Log, string.Format(format, args), null); }
		public static void LogFormat(Object context, string format, params object[] args) { Write(LogType.Log, string.Format(format, args), context); }
		public static void LogWarning(object message) { Write(LogType.Warning, message, null); }
		public static void LogWarning(object message, Object context) { Write(LogType.Warning, message, context); }
		public static void LogWarningFormat(string format, params object[] args) { Write(LogType.Warning, string.Format(format, args), null); }
		public static void LogWarningFormat(Object context, string format, params object[] args) { Write(LogType.Warning, string.Format(format, args), context); }
		public static void LogError(object message) { Write(LogType.Error, message, null); }
		public static void LogError(object message, Object context) { Write(LogType.Error, message, context); }
		public static void LogErrorFormat(string format, params object[] args) { Write(LogType.Error, string.Format(format, args), null); }
		public static void LogErrorFormat(Object context, string format, params object[] args) { Write(LogType.Error, string.Format(format, args), context); }
		public static void LogAssertion(object message) { Write(LogType.Assert, message, null); }
		public static void LogAssertion(object message, Object context) { Write(LogType.Assert, message, context); }

		public static void LogException(Exception exception) { LogException(exception, null); }

		public static void LogException(Exception exception, Object context)
		{
			Write(LogType.Exception, exception == null ? "Null" : exception.ToString(), context);
		}

		public static void Assert(bool condition) { if (!condition) LogAssertion("Assertion failed"); }
		public static void Assert(bool condition, object message) { if (!condition) LogAssertion(message); }
		public static void Assert(bool condition, string message) { if (!condition) LogAssertion(message); }

		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		public static void Break() { }
	}
}
