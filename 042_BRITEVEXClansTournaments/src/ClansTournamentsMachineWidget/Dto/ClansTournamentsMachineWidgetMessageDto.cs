/*
 * Message payload with tournament, clans group and clan ids and a rank, held in lower-case public
 * fields.
 */
using SF.Common.Dto;

namespace BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Dto
{
	public class ClansTournamentsMachineWidgetMessageDto : IDto
	{
		public string tournamentId;
		
		public string clansGroupId;
		
		public string clanId;
		
		public int rank;

		public ClansTournamentsMachineWidgetMessageDto()
		{
		}
	}
}
