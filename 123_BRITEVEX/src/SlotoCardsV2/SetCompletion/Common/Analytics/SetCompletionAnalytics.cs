/*
 * Logs an analytics event when completed sets are restored: the restored count is passed as a
 * string to the event factory, and the resulting event goes through the injected analytics logger.
 */
namespace BRITEVEX.SlotoCardsV2.SetCompletion.Common.Analytics
{
    using BRITEVEX.Analytics;
    using BRITEVEX.Analytics.EventStreaming;

    internal class SetCompletionAnalytics : ISetCompletionAnalytics
    {
        private readonly SlotomaniaAnalytics _analytics;

        public SetCompletionAnalytics(SlotomaniaAnalytics analytics)
        {
            _analytics = analytics;
        }

        public void SetCompletionRestored(int count)
        {
            var evnt = Events.ES.CollectiblesSetCompletionRestoredEvent(count.ToString());
            _analytics.LogEvent(evnt);
        }
    }
}
