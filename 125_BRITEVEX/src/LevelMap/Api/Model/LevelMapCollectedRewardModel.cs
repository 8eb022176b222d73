/*
 * Immutable result of a reward collection: the reward id and the rewards granted. Empty gives a
 * non-null placeholder with an empty id and a zero-length array.
 */
using Core.Utils;

namespace BRITEVEX.LevelMap.Api.Model
{
  public class LevelMapCollectedRewardModel
  {
    public readonly string RewardId;
    public readonly LevelMapRewardModel[] Rewards;
    public static readonly LevelMapCollectedRewardModel Empty = new LevelMapCollectedRewardModel(string.Empty, Array<LevelMapRewardModel>.Empty);

    public LevelMapCollectedRewardModel(string rewardId, LevelMapRewardModel[] rewards)
    {
      this.RewardId = rewardId;
      this.Rewards = rewards;
    }
  }
}
