/*
 * Sends album-recompletion events to the injected analytics service, logging whatever
 * ES.AlbumRecompletionEvent returns for the given event type.
 */
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;

namespace BRITEVEX.AlbumRecompletion.Recompletion.Analytics
{
    internal class AlbumRecompletionAnalytics : IAlbumRecompletionAnalytics
    {
        private readonly ISlotomaniaAnalytics _analytics;

        public AlbumRecompletionAnalytics(ISlotomaniaAnalytics analytics)
        {
            _analytics = analytics;
        }

        public void LogEvent(string eventType)
        {
            // No check here: a null or empty eventType is passed straight through.
            _analytics.LogEvent(ES.AlbumRecompletionEvent(eventType));
        }
    }
}
