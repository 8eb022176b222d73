/*
 * Logs conversion analytics by wrapping the given event type with ES.AlbumRecompletionV2Event and
 * handing the result to ISlotomaniaAnalytics. It adds no other fields and does no filtering.
 */
using Monosyne;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;

namespace BRITEVEX.AlbumRecompletion.ConversionDuplicates.ConversionDuplicates.Analytics
{
    internal class ConversionDuplicatesAnalytics : IConversionDuplicatesAnalytics
    {
        private readonly ISlotomaniaAnalytics _analytics;

        public ConversionDuplicatesAnalytics(ISlotomaniaAnalytics analytics)
        {
            _analytics = analytics;
        }

        public void LogEvent(string eventType)
        {
            _analytics.LogEvent(ES.AlbumRecompletionV2Event(eventType));
        }
    }
}
