/*
 * Read-only view of one challenge for lists and banners. It carries identity, position, assets,
 * start and end times in milliseconds, goal, progress, item state, a progress bar value, feature
 * kind, and an IsEmpty flag.
 */
using BRITEVEX.InApp.API.Model;

namespace BRITEVEX.ClansChallenges.API.Public.Model
{
    public interface IChallengeShortModel : IBannerModel
    {
        bool IsEmpty { get; }
        string ChallengeId { get; }
        int Position { get; }

        ChallengeAssetsModel Assets { get; }
        long StartTimestampMs { get; }
        long EndTimestampMs { get; }

        int Goal { get; }
        int Progress { get; }
        ClanChallengeItemState State { get; }
        float ProgressBarValue { get; }
        ClanChallengesFeatureType FeatureType { get; }
    }
}
