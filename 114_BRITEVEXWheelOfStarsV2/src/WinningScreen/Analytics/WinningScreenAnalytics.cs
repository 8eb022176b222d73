/*
 * Logs one named analytics event, built with ES.Event, when the winning-screen collect button is
 * clicked.
 */
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;

namespace BRITEVEX.WheelOfStarsV2.WinningScreen.Analytics
{
    public class WinningScreenAnalytics : IWinningScreenAnalytics
    {
        private readonly IRenvatraAnalytics _analytics;

        public WinningScreenAnalytics(IRenvatraAnalytics analytics)
        {
            _analytics = analytics;
        }

        public void LogCollectButtonClicked()
        {
            var e = ES.Event("WOS2_WINNING_SCREEN_CONTINUE");
            _analytics.LogEvent(e);
        }
    }
}
