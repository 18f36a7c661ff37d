// Stand-in for the AWS Mobile Analytics SDK, Amazon.MobileAnalytics.MobileAnalyticsManager.MobileAnalyticsManager:
// there is no analytics service, so each event recorded is written to the log.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace Amazon.MobileAnalytics.MobileAnalyticsManager
{
    public class MobileAnalyticsManager
    {
        private static readonly Dictionary<string, MobileAnalyticsManager> instances = new Dictionary<string, MobileAnalyticsManager>();

        private MobileAnalyticsManager()
        {
        }

        /// <summary>One manager per app id.</summary>
        public static MobileAnalyticsManager GetOrCreateInstance(string appId)
        {
            lock (instances)
            {
                MobileAnalyticsManager manager;
                if (!instances.TryGetValue(appId ?? string.Empty, out manager))
                {
                    manager = new MobileAnalyticsManager();
                    instances[appId ?? string.Empty] = manager;
                    Debug.Log("[AWS Mobile Analytics stand-in] session for app " + appId);
                }
                return manager;
            }
        }

        public void RecordEvent(CustomEvent customEvent)
        {
            var builder = new StringBuilder("[AWS Mobile Analytics stand-in] ").Append(customEvent.EventType);
            customEvent.Describe(builder);
            Debug.Log(builder.ToString());
        }
    }
}
