/*
 * Reports an accumulation trigger firing as one analytics event. The event takes both trigger
 * types and the accumulated message, shiny and total card counts, and is then logged through the
 * analytics service.
 */
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Common.Analytics
{
    internal class CardsReceivedAccumulationAnalytics : IAccumulationCardsReceivedAnalytics
    {
        private readonly IRenvatraAnalytics _analytics;

        public CardsReceivedAccumulationAnalytics(IRenvatraAnalytics analytics)
        {
            _analytics = analytics;
        }

        public void CardsReceivedTriggerFired(string triggerType, string messageTriggerType,
            int accumulatedMessageCount, int accumulatedShinyCardsCount, int accumulatedTotalCardsCount)
        {
            // The counts are converted to strings before they go into the event.
            var triggerEvent = ES.CollectiblesCardsReceivedAccumulationTriggerEvent(triggerType, messageTriggerType,
                accumulatedMessageCount.ToString(), accumulatedTotalCardsCount.ToString(),
                accumulatedShinyCardsCount.ToString());
            _analytics.LogEvent(triggerEvent);
        }
    }
}
