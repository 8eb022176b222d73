/*
 * Holds one card slot of the wild card popup: its card data, whether it exists and its wedge id.
 * Only the selection flag can change after construction, through SetSelected.
 */
using BRITEVEX.SlotoCardsV2.Album.Card.Common.View;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.Popup.View.ViewData
{
	public class WildCardItemViewData
	{
		public WildCardItemViewData(CardViewData cardViewData, bool exists, bool selected, int wedgeId)
		{
			CardViewData = cardViewData;
			Exists = exists;
			Selected = selected;
			WedgeId = wedgeId;
		}

		public CardViewData CardViewData { get; }
		public bool Exists { get; }
		public bool Selected { get; private set; }
		public int WedgeId { get; }

		public void SetSelected(bool selected)
		{
			Selected = selected;
		}
	}
}
