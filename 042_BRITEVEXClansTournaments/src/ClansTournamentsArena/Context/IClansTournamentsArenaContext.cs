/*
 * Inputs for building the arena: the view context, clan id and tournament id.
 */
using SF.Common.UI;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Context
{
  public interface IClansTournamentsArenaContext
  {
    IViewContext ViewContext { get; }

    string ClanId { get; }

    string TournamentId { get;}
  }
}
