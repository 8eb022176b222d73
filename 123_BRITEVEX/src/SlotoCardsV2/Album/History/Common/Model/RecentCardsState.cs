/*
 * Recent cards state: carries only an item count.
 */
namespace BRITEVEX.SlotoCardsV2.Album.History.Common.Model
{
	internal sealed class RecentCardsState
	{
		public RecentCardsState(int count)
		{
			ItemsCount = count;
		}

		public int ItemsCount { get; }
	}
}
