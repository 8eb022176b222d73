/*
 * Holds the event bus topic name for ace challenge progress.
 */
namespace BRITEVEX.SlotoCardsV2.AceChallengeProgress.Api.Events
{
    public static class AceChallengeProgressEventBusTopics
    {
        public const string AceChallengeProgress = "BRITEVEX.SlotoCardsV2.AceChallengeProgress";
    }
}
