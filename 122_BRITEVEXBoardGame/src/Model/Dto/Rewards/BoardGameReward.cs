using BRITEVEX.BoardGame.API.Model.Reward;

namespace BRITEVEX.BoardGame.Model.Dto.Rewards {
    public class BoardGameReward {
        public BoardRewardSkuDto sku;

        /// <summary>
        /// indicate the reward source - used to determine animation type.
        /// </summary>
        public BoardRewardSourceType source;
    }
}
