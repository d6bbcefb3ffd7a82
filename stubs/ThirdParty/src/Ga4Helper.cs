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

        public static IReadOnlyList<string> QueuedEvents => queuedEvents;
        public static int SentEventCount { get; private set; }

        /// <summary>
        /// The tracking set up by InitializeGA4Tracking, or null before.
        /// </summary>
        public static Ga4Tracking GetGa()
        {
            return tracking;
        }

        public static void InitializeGA4Tracking(string clientId, string measurementId, string apiSecret, string revitVersion, string appVersion, string associatedCompanyVersion)
        {
            tracking = new Ga4Tracking
            {
                ClientId = clientId,
                MeasurementId = measurementId,
                ApiSecret = apiSecret,
                RevitVersion = revitVersion,
                AppVersion = appVersion,
                AssociatedCompanyVersion = associatedCompanyVersion
            };
        }

        public static void SendSuccessEventToGa(string eventName)
        {
            lock (queuedEvents)
                queuedEvents.Add(eventName);
        }

        /// <summary>
        /// "Sends" the queued events: they are counted and dropped.
        /// </summary>
        public static void SendEvents()
        {
            lock (queuedEvents)
            {
                SentEventCount += queuedEvents.Count;
                queuedEvents.Clear();
            }
        }
    }

    /// <summary>
    /// The values analytics were set up with.
    /// </summary>
    public class Ga4Tracking
    {
        public string ClientId { get; set; }
        public string MeasurementId { get; set; }
        public string ApiSecret { get; set; }
        public string RevitVersion { get; set; }
        public string AppVersion { get; set; }
        public string AssociatedCompanyVersion { get; set; }
    }
}
