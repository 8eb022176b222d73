/*
 * History snapshot that pairs the recent cards state with the read-only list of card history
 * entries.
 */
using System.Collections.Generic;

namespace BRITEVEX.SlotoCardsV2.Album.History.Common.Model
{
	internal sealed class CardsHistoryState
	{
		public CardsHistoryState(RecentCardsState recentCardsState, 
			IReadOnlyList<CardsHistoryCardState> cardModels)
		{
			NewCards = recentCardsState;
			CardModels = cardModels;
		}

		public RecentCardsState NewCards { get; }
		public IReadOnlyList<CardsHistoryCardState> CardModels { get; }
	}
}
