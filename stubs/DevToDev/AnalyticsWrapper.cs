// Stand-in for the DevToDev analytics SDK: events are kept, with their fields, in the order they
// were logged, and written to the log.
using System.Collections.Generic;

namespace DevToDev
{
    public static class AnalyticsWrapper
    {
        public static readonly List<KeyValuePair<string, Dictionary<string, object>>> Events = new List<KeyValuePair<string, Dictionary<string, object>>>();

        public static void LogEvent(string eventName)
        {
            LogEvent(eventName, new Dictionary<string, object>());
        }

        public static void LogEvent(string eventName, Dictionary<string, object> fields)
        {
            Events.Add(new KeyValuePair<string, Dictionary<string, object>>(eventName, fields));
            UnityEngine.Debug.Log("[DevToDev] " + eventName);
        }
    }
}
