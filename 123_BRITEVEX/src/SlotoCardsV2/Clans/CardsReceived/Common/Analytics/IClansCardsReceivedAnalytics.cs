/*
 * Logs a trigger firing with its type and the accumulated clans message and card counts, and logs
 * thanks clicks.
 */
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Triggers;

namespace BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Common.Analytics
{
	interface IClansCardsReceivedAnalytics
	{
		void CardsReceivedTriggerFired(string triggerType, int accumulatedClansMessageCount, int accumulatedClansCardsCount);

		void SayThanksClicked();
	}
}
