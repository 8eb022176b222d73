/*
 * Sends one fixed analytics event, marking that the wheels screen was closed, through the injected
 * analytics service each time LogClosePopup is called.
 */
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using EventStreaming.ApiClient.Dto.Events;

namespace BRITEVEX.WheelOfStarsV2.Wheels.Analytics
{
    public class WOSWheelAnalytics : IWOSWheelAnalytics
    {
        private ISlotomaniaAnalytics _analytics;

        public WOSWheelAnalytics(ISlotomaniaAnalytics analytics)
        {
            _analytics = analytics;
        }

        public void LogClosePopup()
        {
            var e = ES.Event("WOS2_WHEELS_SCREEN_CLOSE");
            
            _analytics.LogEvent(e);
        }
    }
}
