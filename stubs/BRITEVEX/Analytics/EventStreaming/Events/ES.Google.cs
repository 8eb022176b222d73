// Stand-in for the framework's event-stream event factory (BRITEVEX.Analytics.EventStreaming.Events.ES), the Google
// Play build's events: the install's ad click id (gclid) from the install referrer, with the limit-ad-tracking flag.
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        public static EventStreamEvent SmAndroidGclidEvent(string gclid, string installReferrer, string product, string guid,
            string didLaunchDeeplink, string lat, string sdkVersion, string packageName) =>
            Event(nameof(SmAndroidGclidEvent), ("gclid", gclid), ("installReferrer", installReferrer), ("product", product), ("guid", guid),
                ("didLaunchDeeplink", didLaunchDeeplink), ("lat", lat), ("sdkVersion", sdkVersion), ("packageName", packageName));
    }
}
