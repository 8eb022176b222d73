/*
 * Coins SKU data; its amount feeds the board and storage coin totals.
 */
using BRITEVEX.BoardGame.API.Model.Reward;

namespace BRITEVEX.BoardGame.Model.Dto.Rewards.SkuData {
    public class CoinsSkuDataDto : BoardRewardSkuDataBase {
        public double amount;
    }
}
