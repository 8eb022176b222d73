/*
 * Turns the privacy-policy and personalized-ads choices into event-stream events and logs each one
 * through the analytics instance passed to the constructor.
 */
using EventStreaming;
using SF.Common.Analytics;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.Extensions;

namespace BRITEVEX.RewardedVideos.Analytics
{
    public class RewardedVideosAnalytics : IRewardedVideosAnalytics
    {
        private readonly SlotomaniaAnalytics _analytics;

        public RewardedVideosAnalytics(SlotomaniaAnalytics analytics)
        {
            _analytics = analytics;
        }

        public void TrackPrivacyPolicyUpdate(bool accepted)
        {
            // The boolean is sent as the word "accepted" or "rejected".
            EventStreamEvent eventStreamEvent = BRITEVEX.Analytics.EventStreaming.Events.ES.RewardedVideosPrivacyUpdateEvent(accepted ? "accepted" : "rejected");
            _analytics.LogEvent(eventStreamEvent);
        }

        public void TrackPersonalizedAdsEnabled(bool enabled)
        {
            // This flag is sent as "1" or "0" rather than as words, so the two events carry their
            // values in different formats.
            EventStreamEvent eventStreamEvent =
                BRITEVEX.Analytics.EventStreaming.Events.ES.RewardedVideosPersonalizedAdsUpdateEvent(enabled
                    ? "1"
                    : "0");
            _analytics.LogEvent(eventStreamEvent);
        }
    }
}
