/*
 * Holds one history row's data as immutable properties: the card's view data plus the source and
 * received date, both already formatted as display strings.
 */
namespace BRITEVEX.SlotoCardsV2.Album.History.Popup.View.ViewData
{
	using BRITEVEX.SlotoCardsV2.Album.Card.Common.View;

	public class CardHistoryItemViewData
	{
		public CardViewData CardViewData { get; }
		public string Source { get; }
		public string ReceivedDate { get; }

		public CardHistoryItemViewData(CardViewData cardViewData, string source, string receivedDate)
		{
			this.CardViewData = cardViewData;
			this.Source = source;
			this.ReceivedDate = receivedDate;
		}
	}
}
