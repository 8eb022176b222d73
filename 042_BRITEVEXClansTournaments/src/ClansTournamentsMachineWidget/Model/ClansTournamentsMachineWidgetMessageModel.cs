/*
 * Immutable message model holding tournament, clans group and clan ids plus a rank, all set once
 * in the constructor and exposed through get-only properties.
 */
namespace BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Model
{
	public class ClansTournamentsMachineWidgetMessageModel
	{
		public string TournamentId { get; }

	    public string ClansGroupId { get; }
	    
	    public string ClanId { get; }
	    
		public int Rank { get; }

		public ClansTournamentsMachineWidgetMessageModel(
			string tournamentId,
            string clansGroupId,
            string clanId,
			int rank
		)
		{
			TournamentId = tournamentId;
			
			ClansGroupId = clansGroupId;
			
			ClanId = clanId;
			
			Rank = rank;
		}
	}
}
