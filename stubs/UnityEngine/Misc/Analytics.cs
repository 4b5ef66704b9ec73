// Stand-in for the Unity engine's analytics (UnityEngine.Analytics): custom events are kept in a list
// in memory instead of being sent anywhere.
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult { Ok }

    public static partial class Analytics
    {
        // Every custom event recorded so far: its name and its parameters.
        public static readonly List<KeyValuePair<string, IDictionary<string, object>>> SentEvents =
            new List<KeyValuePair<string, IDictionary<string, object>>>();

        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            SentEvents.Add(new KeyValuePair<string, IDictionary<string, object>>(customEventName, eventData));
            return AnalyticsResult.Ok;
        }
    }
}
