/*
 * Reward for one rank: bundle id, coins amount and asset id.
 */
using SF.Common.Dto;

namespace BRITEVEX.ClansTournaments.Common.Dto
{
  public class ClansTournamentRewardDto : IDto
  {
    public int rank;
    public string bundleId;
    public double coinsAmount;
    public string assetId;
  }
}
