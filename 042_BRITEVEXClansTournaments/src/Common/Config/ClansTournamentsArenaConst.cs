/*
 * Rank of the lowest place that still counts as a podium place.
 */
namespace BRITEVEX.ClansTournaments.Common.Config
{
  public class ClansTournamentsArenaConst
  {
    public const int LowestPodiumPlace = 3;
  }
}
