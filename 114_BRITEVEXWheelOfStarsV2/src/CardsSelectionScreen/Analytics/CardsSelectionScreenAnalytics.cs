/*
 * Sends the card selection screen's analytics events through the injected analytics service.
 * Opening and closing the screen each log a fixed named event with no extra data. The continue
 * button logs a dedicated event that carries a boolean flag.
 */
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Analytics
{
    internal class CardsSelectionScreenAnalytics : ICardsSelectionScreenAnalytics
    {
        private IRenvatraAnalytics _analytics;

        public CardsSelectionScreenAnalytics(IRenvatraAnalytics analytics)
        {
            _analytics = analytics;
        }

        public void LogCardsSelectionScreenOpen()
        {
            var logEvent = ES.Event("WOS2_CARD_SELECTION_ENTER");
            _analytics.LogEvent(logEvent);
        }

        public void LogCardsSelectionScreenOnContinueButton(bool value)
        {
            // The flag is sent as the text bool.ToString() returns, so the event carries "True" or
            // "False" rather than a boolean value.
            _analytics.LogEvent(ES.Wos2CardsSelectionScreenGoSpinClickEvent(value.ToString()));
        }

        public void LogOnPopupClose()
        {
            var logEvent = ES.Event("WOS2_CARDS_SELECTION_SCREEN_CLOSE");
            _analytics.LogEvent(logEvent);
        }
    }
}
