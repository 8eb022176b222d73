/*
 * Data for one set row of the wild card popup: the set's card items in display order, plus its
 * name, its reward text and its icon URL, all fixed at construction.
 */
using System.Collections.Generic;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.Popup.View.ViewData
{
	public class WildCardSetViewData
	{
		public WildCardSetViewData(IReadOnlyList<WildCardItemViewData> itemsData, string setName, string setReward, string setIconUrl)
		{
			ItemsData = itemsData;
			SetName = setName;
			SetReward = setReward;
			SetIconUrl = setIconUrl;
		}

		public IReadOnlyList<WildCardItemViewData> ItemsData { get; }
		public string SetName { get; }
		public string SetReward { get; }
		public string SetIconUrl { get; }
	}
}
