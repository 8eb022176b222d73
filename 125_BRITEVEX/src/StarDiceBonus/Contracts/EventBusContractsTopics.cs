/*
 * Holds the event bus topic and event names for the star dice bonus. Senders and listeners refer
 * to these constants so both sides use identical strings.
 */
using EventBus;

namespace BRITEVEX.StarDiceBonus.Contracts
{
    // ReSharper disable once InconsistentNaming
    internal static class EventBusContractsTopics
    {
        public const string SMStarDiceBonusTopic = "BRITEVEX.StarDiceBonus";
    }

    // ReSharper disable once InconsistentNaming
    internal static class EventBusContractsEvents
    {
        /// <summary>
        /// The fake variant has its own event name, so listeners can tell it apart from the real
        /// play.
        /// </summary>
        public const string PlayStarDiceBonusNotification = "PlayStarDiceBonus";
        public const string PlayFakeStarDiceBonusNotification = "PlayFakeStarDiceBonus";
    }
}
