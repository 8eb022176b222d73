/*
 * Turns one card history state into a row's view data: the card view data is built as an open,
 * small card with no animation. The received date is formatted with the history date format and
 * the invariant culture, so the text does not depend on the device locale.
 */
namespace BRITEVEX.SlotoCardsV2.Album.History.Popup.View.ViewData
{
	using System.Globalization;

	using BRITEVEX.SlotoCardsV2.Album.Card.Common.View;
	using BRITEVEX.SlotoCardsV2.Album.History.Common.Model;
	using BRITEVEX.TextResources;

	internal class CardHistoryViewDataFactory : ICardHistoryViewDataFactory
	{
		private readonly ICardViewDataFactory _cardViewDataFactory;

		public CardHistoryViewDataFactory(
			ICardViewDataFactory cardViewDataFactory)
		{
			this._cardViewDataFactory = cardViewDataFactory;
		}

		public CardHistoryItemViewData CreateViewData(CardsHistoryCardState cardHistoryState)
		{
			return new CardHistoryItemViewData(
				this._cardViewDataFactory.CreateViewDataWithAvailability(
					cardHistoryState.CardState,
					CardAnimationType.None,
					CardAvailability.Open,
					CardViewType.Small,
					true), cardHistoryState.SourceType, cardHistoryState.ReceivedDate.ToString(AppResources.History_DateFormat, CultureInfo.InvariantCulture));
		}
	}
}
