/*
 * ChooseYourPromo SKU data, carrying a poll id as a string.
 */
using BRITEVEX.BoardGame.API.Model.Reward;

namespace BRITEVEX.BoardGame.Model.Dto.Rewards.SkuData {
    public class ChooseYourPromoSkuDataDto : BoardRewardSkuDataBase {
        public string pollId;
    }
}
