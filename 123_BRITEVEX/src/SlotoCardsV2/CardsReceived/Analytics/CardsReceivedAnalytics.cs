/*
 * Turns the received-cards popup's lifecycle into analytics events. Opening the popup logs an
 * impression, and each result logs exactly one user-action event. Ace-it clicks and offline set or
 * album completions are logged as separate event-stream events. All dialog events use the
 * Collectibles feature type, the ReceivedCards dialog type and the "collectibles_received_cards"
 * funnel, and they carry the caller's message id so the open and result events can be matched up.
 */
using System;
using EventStreaming;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.Analytics.FeaturesTracking;
using BRITEVEX.SlotoCardsV2.CardsReceived.View;

namespace BRITEVEX.SlotoCardsV2.CardsReceived.Analytics
{
    public class CardsReceivedAnalytics : ICardsReceivedAnalytics
    {
        private readonly ISlotomaniaAnalytics _analytics;

        public CardsReceivedAnalytics(ISlotomaniaAnalytics analytics)
        {
            _analytics = analytics;
        }

        public void ProcessOpened(string messageId)
        {
            var createEvent = GameFeatureEvents.GameFeatureDialogImpressionSuccessEvent(GameFeatureTypes.Collectibles, GameFeatureDialogTypes.ReceivedCards, messageId);
            _analytics.LogEvent(_analytics.CreateEventBuilder(createEvent).ApplyFunnel("collectibles_received_cards").Build());
        }

        /// <summary>
        /// Checks the result in a fixed order and logs one action. AutoClose wins and logs Close.
        /// Next, Share or an exact None result logs Share. Any other result logs Button1. For
        /// example, a result with both AutoClose and Share logs only Close, and a result with only
        /// OpenAceGame logs Button1.
        /// </summary>
        public void ProcessResult(CardsReceivedPopupViewResult result, string  messageId)
        {
            if (result.HasFlag(CardsReceivedPopupViewResult.AutoClose))
            {
                var createEvent = GameFeatureEvents.GameFeatureDialogUserActionEvent(GameFeatureTypes.Collectibles, GameFeatureDialogTypes.ReceivedCards,
                    GameFeatureDialogActionTypes.Close, messageId);
                _analytics.LogEvent(_analytics.CreateEventBuilder(createEvent).ApplyFunnel("collectibles_received_cards").Build());
                return;
            }

            // None is matched by equality, so it only applies when no other flag is set.
            bool none = result == CardsReceivedPopupViewResult.None;
            if (result.HasFlag(CardsReceivedPopupViewResult.Share) || none)
            {
                var createEvent = GameFeatureEvents.GameFeatureDialogUserActionEvent(GameFeatureTypes.Collectibles, GameFeatureDialogTypes.ReceivedCards,
                    GameFeatureDialogActionTypes.Share, messageId);
                _analytics.LogEvent(_analytics.CreateEventBuilder(createEvent).ApplyFunnel("collectibles_received_cards").Build());
                return;
            }

            var createEvent0 = GameFeatureEvents.GameFeatureDialogUserActionEvent(GameFeatureTypes.Collectibles, GameFeatureDialogTypes.ReceivedCards,
                GameFeatureDialogActionTypes.Button1, messageId);
            _analytics.LogEvent(_analytics.CreateEventBuilder(createEvent0).ApplyFunnel("collectibles_received_cards").Build());
        }

        /// <summary>
        /// Logged through the event-stream factory rather than the dialog-event builder, so no
        /// funnel is applied.
        /// </summary>
        public void AceItClicked()
        {
            // A new GUID string is made on every call, so each click is given its own id.
            var eventData = ES.CollectiblesAceItClickedEvent(Guid.NewGuid().ToString());
            _analytics.LogEvent(eventData);
        }

        public void LogSetCompletedOffline(int setId)
        {
            // The numeric set id is sent as its string form, for example 12 becomes "12".
            var strSetId = setId.ToString();
            EventStreamEvent eventStreamEvent = ES.CollectiblesSetCompletedOfflineEvent(strSetId);
            _analytics.LogEvent(eventStreamEvent);
        }

        public void LogAlbumCompletedOffline(int albumId)
        {
            var strAlbumId = albumId.ToString();
            EventStreamEvent eventStreamEvent = ES.CollectiblesAlbumCompletedOfflineEvent(strAlbumId);
            _analytics.LogEvent(eventStreamEvent);
        }
    }
}
