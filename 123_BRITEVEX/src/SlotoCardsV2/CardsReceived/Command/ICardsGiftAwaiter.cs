/*
 * Waits for a CardsReceivedMessage with gift cards, for up to the given timeout.
 */
using System;
using System.Threading.Tasks;

using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Dto;

namespace BRITEVEX.SlotoCardsV2.CardsReceived.Command
{
	interface ICardsGiftAwaiter
	{
		Task<CardsReceivedMessage> WaitForGiftCards(TimeSpan timeOut);
	}
}
