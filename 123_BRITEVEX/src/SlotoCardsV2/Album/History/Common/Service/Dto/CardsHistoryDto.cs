/*
 * History response: history has no initializer and starts null, while affectedAlbums starts as an
 * empty array.
 */
namespace BRITEVEX.SlotoCardsV2.Album.History.Common.Service.Dto
{
	public class CardsHistoryDto
	{
		public CardsHistoryCardDto[] history;
		public int[] affectedAlbums = Core.Utils.Array<int>.Empty;
	}

	public class CardsHistoryCardDto
	{
		public long timestamp;
		public int cardId;
		public string triggerType;
	}
}
