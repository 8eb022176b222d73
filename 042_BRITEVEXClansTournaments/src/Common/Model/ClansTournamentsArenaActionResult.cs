/*
 * Enumerates arena action outcomes. Nothing is zero, so an unset value defaults to it.
 */
namespace BRITEVEX.ClansTournaments.Common.Model
{
    public enum ClansTournamentsArenaActionResult
    {
        Nothing = 0,
        ClansTournamentEnded = 1,
        OpenClanWall = 2
    }
}
