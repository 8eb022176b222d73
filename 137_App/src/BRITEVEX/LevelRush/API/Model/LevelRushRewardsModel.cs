using System.Collections.Generic;
using SF.Common.Model;

namespace BRITEVEX.LevelRush.API.Model
{
    /// <summary>The rewards granted on reaching one level, by SKU.</summary>
    public class LevelRushRewardsModel
    {
        public readonly Dictionary<SkuId, LevelRushRewardDataModel> Rewards;

        public LevelRushRewardsModel(Dictionary<SkuId, LevelRushRewardDataModel> rewards)
        {
            Rewards = rewards;
        }
    }
}
