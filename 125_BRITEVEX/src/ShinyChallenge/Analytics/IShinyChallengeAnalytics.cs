/*
 * Analytics contract with two tracking calls, plus a public constant holding a source name. The
 * interface has no access modifier, so it is internal.
 */
namespace BRITEVEX.ShinyChallenge.Analytics
{
    public static class ShinyChallengeAnalyticsConstants
    {
        public const string GetShinyCardsSource = "ShinyCollection";
    }

    interface IShinyChallengeAnalytics
    {
        void TrackGetShinyCardsClick();

        void TrackEnterShinyCollection();
    }
}
