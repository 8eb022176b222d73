// Stand-in for the framework's event-stream event factory (BRITEVEX.Analytics.EventStreaming.Events.ES), the events of
// the rewarded videos: the privacy policy and personalized-ads answers.
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        public static EventStreamEvent RewardedVideosPrivacyUpdateEvent(string status) =>
            Event(nameof(RewardedVideosPrivacyUpdateEvent), ("status", status));

        public static EventStreamEvent RewardedVideosPersonalizedAdsUpdateEvent(string enabled) =>
            Event(nameof(RewardedVideosPersonalizedAdsUpdateEvent), ("enabled", enabled));
    }
}
