/*
 * Extends ICardsReceivedStorage with enqueue and dequeue, getting the last message, and a single
 * accumulated card count, where the accumulation storage keeps counts per type.
 */
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Storage;

namespace BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Common.Storage
{
	interface IClansCardsReceivedStorage : ICardsReceivedStorage
	{
		void EnqueueMessage(CardsReceivedEventArgs message);
		CardsReceivedEventArgs DequeueMessage();

		CardsReceivedEventArgs GetLastMessage();

		int GetAccumulatedCardsCount();
	}
}
