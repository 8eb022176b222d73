/*
 * Builds a presentation root for the tournaments arena from a context with view context, clan id
 * and tournament id.
 */
using BRITEVEX.ClansTournaments.ClansTournamentsArena.Context;
using BRITEVEX.Viper;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Bootstrap
{
  public interface IClansTournamentsArenaBuilder
  {
    PresentationRoot Build( IClansTournamentsArenaContext arenaContext );
  }
}
