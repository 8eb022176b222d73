/*
 * Data for a BoardMoves SKU, holding the moves amount as a long.
 */
using BRITEVEX.BoardGame.API.Model.Reward;

namespace BRITEVEX.BoardGame.Model.Dto.Rewards.SkuData {
    public class BoardMovesSkuDataDto : BoardRewardSkuDataBase {
        public long amount;
    }
}
