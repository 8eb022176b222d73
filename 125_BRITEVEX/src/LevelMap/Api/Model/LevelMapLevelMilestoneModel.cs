/*
 * Map level that carries a reward: it adds a reward id and a reward type to the base level and
 * status, and reports its Type as Milestone. Empty uses level 0, which the milestone DTO validator
 * would reject.
 */
namespace BRITEVEX.LevelMap.Api.Model
{
  public class LevelMapLevelMilestoneModel : LevelMapLevelModelBase
  {
    public readonly string RewardId;
    public readonly string RewardType;
    public static readonly LevelMapLevelMilestoneModel Empty = new LevelMapLevelMilestoneModel(0, string.Empty, string.Empty, string.Empty);

    public LevelMapLevelMilestoneModel(
      int level,
      string status,
      string rewardId,
      string rewardType)
      : base(level, status)
    {
      this.RewardId = rewardId;
      this.RewardType = rewardType;
    }

    public override LevelMapLevelType Type
    {
      get
      {
        return LevelMapLevelType.Milestone;
      }
    }
  }
}
