// Stand-in for Fabric's Crashlytics SDK, Fabric.Crashlytics.Crashlytics: crash reporting with no
// server. As in Crashlytics, Log lines and key values are kept (the last 100 lines) to go with the
// next report; a report (a recorded exception, a non-fatal or a crash request) is written to the
// log with them. Crash does not end the program.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace Fabric.Crashlytics
{
    public static class Crashlytics
    {
        private const int KeptLines = 100;
        private static readonly Queue<string> lines = new Queue<string>();
        private static readonly Dictionary<string, string> keys = new Dictionary<string, string>();
        private static readonly object mutex = new object();

        public static void Log(string message)
        {
            lock (mutex)
            {
                lines.Enqueue(message);
                while (lines.Count > KeptLines)
                {
                    lines.Dequeue();
                }
            }
        }

        public static void SetKeyValue(string key, string value)
        {
            lock (mutex)
            {
                keys[key] = value;
            }
        }

        public static void RecordCustomException(string name, string reason, string stackTraceString)
        {
            Report("exception " + name + ": " + reason + "\n" + stackTraceString);
        }

        public static void ThrowNonFatal()
        {
            Report("non-fatal exception");
        }

        public static void Crash()
        {
            Report("crash requested (the stand-in does not crash)");
        }

        private static void Report(string what)
        {
            var builder = new StringBuilder("[Crashlytics stand-in] ").Append(what);
            lock (mutex)
            {
                foreach (KeyValuePair<string, string> key in keys)
                {
                    builder.Append("\n  key ").Append(key.Key).Append(" = ").Append(key.Value);
                }
                foreach (string line in lines)
                {
                    builder.Append("\n  log ").Append(line);
                }
                lines.Clear();
            }
            Debug.LogWarning(builder.ToString());
        }
    }
}
