/*
 * Card SKU data; its packageId becomes a board's card package reward.
 */
using BRITEVEX.BoardGame.API.Model.Reward;

namespace BRITEVEX.BoardGame.Model.Dto.Rewards.SkuData {
    public class CardSkuDataDto : BoardRewardSkuDataBase {
        public string packageId;
    }
}
