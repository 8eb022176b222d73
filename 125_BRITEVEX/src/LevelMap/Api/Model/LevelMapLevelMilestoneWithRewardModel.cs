/*
 * Milestone that also holds the concrete rewards behind its reward id. It inherits Type Milestone,
 * so a switch on Type treats it like a plain milestone. Empty uses level 0, empty strings and a
 * zero-length array.
 */
using Core.Utils;

namespace BRITEVEX.LevelMap.Api.Model
{
  public class LevelMapLevelMilestoneWithRewardModel : LevelMapLevelMilestoneModel
  {
    public readonly LevelMapRewardModel[] Rewards;
    public static readonly LevelMapLevelMilestoneWithRewardModel Empty = new LevelMapLevelMilestoneWithRewardModel(0, string.Empty, string.Empty, string.Empty, Array<LevelMapRewardModel>.Empty);

    public LevelMapLevelMilestoneWithRewardModel(
      int level,
      string status,
      string rewardId,
      string rewardType,
      LevelMapRewardModel[] rewards)
      : base(level, status, rewardId, rewardType)
    {
      this.Rewards = rewards;
    }
  }
}
