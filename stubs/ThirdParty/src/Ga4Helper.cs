// Stand-in for the analytics service client (namespace MineTra.DataAnalytics.GoogleAnalytics).
// It keeps what it is given and sends nothing anywhere.
using System.Collections.Generic;

namespace MineTra.DataAnalytics.GoogleAnalytics
{
    /// <summary>
    /// Queues analytics events; SendEvents clears the queue.
    /// </summary>
    public static class Ga4Helper
    {
        private static Ga4Tracking tracking;
        private static readonly List<string> queuedEvents = new List<string>();

        /// <summary>
        /// The tracking set up by InitializeGA4Tracking, or null before.
        /// </summary>
        public static Ga4Tracking GetGa()
        {
            return tracking;
        }

        public static void InitializeGA4Tracking(string clientId, string measurementId, string apiSecret, string revitVersion, string appVersion, string associatedCompanyVersion)
        {
            tracking = new Ga4Tracking();
        }

        public static void SendSuccessEventToGa(string eventName)
        {
            lock (queuedEvents)
                queuedEvents.Add(eventName);
        }

        /// <summary>
        /// "Sends" the queued events: they are dropped.
        /// </summary>
        public static void SendEvents()
        {
            lock (queuedEvents)
                queuedEvents.Clear();
        }
    }

    /// <summary>
    /// Analytics once set up.
    /// </summary>
    public class Ga4Tracking
    {
    }
}
