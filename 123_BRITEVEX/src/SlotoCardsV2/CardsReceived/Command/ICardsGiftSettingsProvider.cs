/*
 * Exposes the gift wait timeout as a TimeSpan.
 */
using System;

namespace BRITEVEX.SlotoCardsV2.CardsReceived.Command
{
	interface ICardsGiftSettingsProvider
	{
		TimeSpan GiftTimeOut { get; }
	}
}
