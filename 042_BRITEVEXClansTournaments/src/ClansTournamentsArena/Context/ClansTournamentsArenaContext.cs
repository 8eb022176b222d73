/*
 * Read-only holder of the view context, clan id and tournament id given at construction; arena
 * interactors in this document read TournamentId from it as their storage key.
 */
using SF.Common.UI;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Context
{
    public class ClansTournamentsArenaContext : IClansTournamentsArenaContext
    {
        public ClansTournamentsArenaContext(IViewContext viewContext, string clanId, string tournamentId)
        {
            ViewContext = viewContext;
            ClanId = clanId;
            TournamentId = tournamentId;
        }

        public IViewContext ViewContext { get; }

        public string ClanId { get; }

        public string TournamentId { get; }
    }
}
