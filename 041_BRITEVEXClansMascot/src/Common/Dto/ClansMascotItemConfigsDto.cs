/*
 * Transfer shape pairing a milestone id with an item id.
 */
using SF.Common.Dto;

namespace BRITEVEX.ClansMascot.Common.Dto
{
	public class ClansMascotItemConfigsDto: IDto
	{
		public  int    milestoneId;
		public  string itemId;
	}
}
