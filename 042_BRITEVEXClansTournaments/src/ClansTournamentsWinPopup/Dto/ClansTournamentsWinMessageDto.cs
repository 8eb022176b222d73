/*
 * Win DTO extended with tournament, clan group and clan ids.
 */
namespace BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Dto
{
	public class ClansTournamentsWinMessageDto : ClansTournamentsWinDto
	{
		public string tournamentId;
		
		public string clansGroupId;
		
		public string clanId;
	}
}
