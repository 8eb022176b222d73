/*
 * Unseen card counter response; unseenCardsAmount defaults to 0.
 */
namespace BRITEVEX.SlotoCardsV2.Album.History.Common.Service.Dto
{
	public class UnseenCardsDto
	{
		public int unseenCardsAmount;
	}
}
