/*
 * Raw reply for one finished chest cycle reward. coinsAmount is nullable, so a missing amount
 * stays distinct from zero.
 */
using BRITEVEX.Clans.Arena.Chests.Model.Config;

namespace BRITEVEX.Clans.Arena.Chests.ClanChestsCycleFinish.Dto {
  public class ClanChestsCycleFinishDto {
    public double? coinsAmount;
    public string bundleId;
    public long currentClanPoints;
    public long eligibleClanPoints;
    public string rewardId;
    public string rewardType;
    public long userPoints;
    public ChestsPreviewDto[] achievedChests;
  }
}
