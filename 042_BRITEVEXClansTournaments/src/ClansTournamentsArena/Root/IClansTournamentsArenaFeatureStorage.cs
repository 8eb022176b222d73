/*
 * Holds the arena's presentation root; the bootstrapper keeps one per authenticated scope.
 */
using BRITEVEX.Viper;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Root
{
  public interface IClansTournamentsArenaFeatureStorage
  {
    PresentationRoot Feature { get; set; }
  }
}
