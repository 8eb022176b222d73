using System.Collections.Generic;
using SF.Common.Model;

namespace BRITEVEX.LevelRush.API.Model
{
    /// <summary>A challenge won: its id and the rewards of the level reached, by SKU.</summary>
    public class LevelRushSuccessModel
    {
        public static readonly LevelRushSuccessModel Empty =
            new LevelRushSuccessModel(string.Empty, new Dictionary<SkuId, LevelRushRewardDataModel>());

        public readonly string ChallengeId;
        public readonly Dictionary<SkuId, LevelRushRewardDataModel> LevelRewards;

        public LevelRushSuccessModel(string challengeId, Dictionary<SkuId, LevelRushRewardDataModel> levelRewards)
        {
            ChallengeId = challengeId;
            LevelRewards = levelRewards;
        }
    }
}
