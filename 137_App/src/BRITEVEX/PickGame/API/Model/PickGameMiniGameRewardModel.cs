using BRITEVEX.PickGame.API.Model.Rewards;
using BRITEVEX.PickGame.API.Model.Rewards.RewardResult;

namespace BRITEVEX.PickGame.API.Model
{
    /// <summary>A pick's mini-game reward (the wild card game): the game it grants.</summary>
    public class PickGameMiniGameRewardModel : PickGameBaseRewardModel
    {
        public PickGameMiniGameRewardModel(string skuId, MiniGameRewardResultModel rewardResult) : base(skuId)
        {
            RewardResult = rewardResult;
        }

        public MiniGameRewardResultModel RewardResult { get; }
    }
}
