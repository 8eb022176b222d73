/*
 * Reports to event streaming that album completions were restored: the count is sent as a string
 * on a collectibles album-completion-restored event and logged through the shared analytics
 * instance.
 */
using EventStreaming;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming;

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Common.Analytics
{
    internal class AlbumCompletionAnalytics : IAlbumCompletionAnalytics
    {
        private readonly SlotomaniaAnalytics _analytics;

        public AlbumCompletionAnalytics(SlotomaniaAnalytics analytics)
        {
            _analytics = analytics;
        }

        public void SetCompletionRestored(int count)
        {
            EventStreamEvent eventStreamEvent = Events.ES.CollectiblesAlbumCompletionRestoredEvent(count.ToString());
            _analytics.LogEvent(eventStreamEvent);
        }
    }
}
