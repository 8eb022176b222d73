/*
 * Logs a single fixed analytics event when the card selection info button is clicked.
 */
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.WheelOfStarsV2.Common.Storage;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Info.Analytics
{
    public class CardsSelectionInfoAnalytics: ICardsSelectionInfoAnalytics
    {
        private IRenvatraAnalytics _analytics;

        public CardsSelectionInfoAnalytics(IRenvatraAnalytics renvatraAnalytics)
        {
            _analytics = renvatraAnalytics;
        }
        /// <summary>
        /// No payload is attached; the event name alone records the click.
        /// </summary>
        public void LogInfoButtonClicked()
        {
            var logEvent = ES.Event("WOS2_CARD_SELECTION_INFO_BUTTON_CLICK");
            _analytics.LogEvent(logEvent);
        }
    }
}
