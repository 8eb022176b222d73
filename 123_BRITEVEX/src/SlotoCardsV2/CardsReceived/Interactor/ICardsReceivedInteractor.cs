/*
 * Holds the asset tag strings for cards received content, plus an interactor contract that
 * resolves the card states affected by one cards received event.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;

namespace BRITEVEX.SlotoCardsV2.CardsReceived.Interactor
{

	static class CardsReceivedAssetsTags
	{
		public const string CardsReceivedTag = "slotocardsv2_cardsreceived";
		public const string SlotoCardsReceived = "slotocards_received";
	}

	public interface ICardsReceivedInteractor
	{
		Task<IEnumerable<CardState>> GetAffectedCards(CardsReceivedEventArgs eventArgs);
	}
}
