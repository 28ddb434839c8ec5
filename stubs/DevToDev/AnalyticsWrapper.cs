// Stand-in for the DevToDev analytics SDK: events are only written to the log.
namespace DevToDev
{
    public static class AnalyticsWrapper
    {
        public static void LogEvent(string eventName)
        {
            UnityEngine.Debug.Log("[DevToDev] " + eventName);
        }
    }
}
