/*
 * Contract for reporting the user's privacy-policy and personalized-ads choices to analytics.
 */
using EventStreaming;

namespace BRITEVEX.RewardedVideos.Analytics
{
    public interface IRewardedVideosAnalytics
    {
        void TrackPrivacyPolicyUpdate(bool accepted);

        void TrackPersonalizedAdsEnabled(bool enabled);
    }
}
