/*
 * Wraps a Whammy minigame stop into an analytics event and hands it to the shared analytics
 * logger.
 */
using BRITEVEX.Analytics;
using static BRITEVEX.Analytics.EventStreaming.Events.ES;

namespace BRITEVEX.WhammyMinigame.Game.Analytics
{
    public class WhammyMinigameAnalytics : IWhammyMinigameAnalytics
    {
        private readonly ISlotomaniaAnalytics _analytics;

        public WhammyMinigameAnalytics(ISlotomaniaAnalytics analytics)
        {
            _analytics = analytics;
        }

        public void LogWhammyMinigameStopEvent(bool automatedStop, long time)
        {
            // Both values are turned into strings, so the bool becomes "True" or "False" and the
            // time becomes its decimal digits.
            var analyticsEvent = WhammyMinigameStopEvent($"{automatedStop}", $"{time}");
            _analytics.LogEvent(analyticsEvent);
        }
    }
}
