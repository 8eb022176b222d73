/*
 * Logs an accumulation trigger firing with both trigger types and the accumulated message, shiny
 * card and total card counts.
 */
namespace BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Common.Analytics
{
	interface IAccumulationCardsReceivedAnalytics
	{
		void CardsReceivedTriggerFired(string triggerType, string messageTriggerType, int accumulatedMessageCount, int accumulatedShinyCardsCount, int accumulatedTotalCardsCount);
	}
}
