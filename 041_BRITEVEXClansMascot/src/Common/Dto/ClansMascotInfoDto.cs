/*
 * Transfer shape for a clan's mascot info, validated and converted by ClansMascotInfoModelBuilder.
 */
using SF.Common.Dto;

namespace BRITEVEX.ClansMascot.Common.Dto
{
	public class ClansMascotInfoDto: IDto
	{
		public string           tutorialTypePrefix;
		public string           assetId;
		public ClansMascotItemsDto[]     items;
		public ClansMascotChallengeDto mascotChallenge;
		
	}
}
