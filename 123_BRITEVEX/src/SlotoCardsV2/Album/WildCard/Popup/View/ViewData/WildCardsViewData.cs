/*
 * Top-level data for the wild card popup: the list of sets, each of which the popup view later
 * binds to one table row.
 */
using System.Collections.Generic;
using ContentSystem.Im;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.View;
using BRITEVEX.SlotoCardsV2.Album.DuplicatesPopup.View.ViewData;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.Popup.View.ViewData
{
	public class WildCardsViewData
	{
		public WildCardsViewData(IReadOnlyList<WildCardSetViewData> setsViewData)
		{
			SetsViewData = setsViewData;
		}

		public IReadOnlyList<WildCardSetViewData> SetsViewData { get; }
	}
}
