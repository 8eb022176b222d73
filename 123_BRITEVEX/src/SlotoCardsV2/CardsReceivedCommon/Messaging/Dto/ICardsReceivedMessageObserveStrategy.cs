/*
 * Starts and stops the handling of received cards messages.
 */
namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Dto
{
	interface ICardsReceivedMessageObserveStrategy
	{
		void StartHandleReceivedCards();
		void StopHandleReceivedCards();
	}
}
