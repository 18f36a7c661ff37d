// Stand-in for the AWS Mobile Analytics SDK, Amazon.MobileAnalytics.MobileAnalyticsManager.CustomEvent:
// an analytics event of a type, with text attributes and number metrics.
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Amazon.MobileAnalytics.MobileAnalyticsManager
{
    public class CustomEvent
    {
        private readonly Dictionary<string, string> attributes = new Dictionary<string, string>();
        private readonly Dictionary<string, double> metrics = new Dictionary<string, double>();

        public CustomEvent(string eventType)
        {
            EventType = eventType;
        }

        public string EventType { get; private set; }

        public void AddAttribute(string attributeName, string attributeValue)
        {
            attributes[attributeName] = attributeValue;
        }

        public void AddMetric(string metricName, double metricValue)
        {
            metrics[metricName] = metricValue;
        }

        /// <summary>The attributes and metrics the event carries, as recorded.</summary>
        internal virtual void Describe(StringBuilder builder)
        {
            foreach (KeyValuePair<string, string> a in attributes)
            {
                builder.Append(' ').Append(a.Key).Append('=').Append(a.Value);
            }
            foreach (KeyValuePair<string, double> m in metrics)
            {
                builder.Append(' ').Append(m.Key).Append('=').Append(m.Value.ToString(CultureInfo.InvariantCulture));
            }
        }
    }
}
