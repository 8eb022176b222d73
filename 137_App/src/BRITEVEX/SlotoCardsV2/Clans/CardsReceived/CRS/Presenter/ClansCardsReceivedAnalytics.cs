/*
 * Turns the two clan cards-received events into analytics calls. Each method builds one named
 * event and logs it through the injected analytics service, and the class keeps no state besides
 * that service.
 */
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Common.Analytics;

namespace BRITEVEX.SlotoCardsV2.Clans.CardsReceived.CRS.Presenter
{
    /// <summary>
    /// The clan cards-received events: the trigger that showed the accumulated clan cards, and the thanks button.
    /// </summary>
    internal class ClansCardsReceivedAnalytics : IClansCardsReceivedAnalytics
    {
        private readonly ISlotomaniaAnalytics _analytics;

        public ClansCardsReceivedAnalytics(ISlotomaniaAnalytics analytics)
        {
            _analytics = analytics;
        }

        /// <summary>
        /// The two counts go out as strings, so 3 messages and 7 cards are sent as "3" and "7". The
        /// trigger type is passed as given.
        /// </summary>
        public void CardsReceivedTriggerFired(string triggerType, int accumulatedClansMessageCount, int accumulatedClansCardsCount) =>
            _analytics.LogEvent(ES.Event("COLLECTIBLES_CLANS_CARDS_RECEIVED_TRIGGER", ("triggerType", triggerType),
                ("accumulatedClansMessageCount", accumulatedClansMessageCount.ToString()),
                ("accumulatedClansCardsCount", accumulatedClansCardsCount.ToString())));

        /// <summary>
        /// Logs an event with no parameters.
        /// </summary>
        public void SayThanksClicked() => _analytics.LogEvent(ES.Event("COLLECTIBLES_CLANS_SAY_THANKS_CLICKED"));
    }
}
