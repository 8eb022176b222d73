/*
 * Builds a presentation root from a shiny challenge context. ShinyChallengeAssetsTag holds the
 * feature tag and two asset names. Neither type has an access modifier, so both are internal.
 */
using BRITEVEX.ShinyChallenge.Api.Context;
using BRITEVEX.Viper;

namespace BRITEVEX.ShinyChallenge.Bootstrap
{
    static class ShinyChallengeAssetsTag
    {
        public const string ShinyChallengeTag = "shiny_challenge";
        public const string MilestoneRewardAsset = "header_reward";
        public const string WinRewardAsset = "win_reward";
    }

    interface IShinyChallengeBuilder
    {
        PresentationRoot Build(IShinyChallengeContext context);
    }
}
