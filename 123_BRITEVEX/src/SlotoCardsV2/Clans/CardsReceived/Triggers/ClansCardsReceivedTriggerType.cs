/*
 * Holds three string constants naming the scheduled, ace and set-completed kinds of clan
 * cards-received trigger.
 */
namespace BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Triggers
{
    internal static class ClansCardsReceivedTriggerType
    {
        public const string Scheduled = "ClansCardsReceivedScheduledTrigger";
        public const string Ace = "ClansCardsReceivedAceTrigger";
        public const string SetCompleted = "ClansCardsReceivedSetCompletedTrigger";
    }
}
