/*
 * Reward fixed to the MiniGame sku that also records, as a string, the game type it grants.
 */
using BRITEVEX.Adventures.API.Dto;

namespace BRITEVEX.Adventures.Model.FullInfo {
    public class MiniGameRewardModel : RewardModel {
        public readonly string GameType;

        public MiniGameRewardModel(string gameType)
            : base(AdventuresRewardSkuIdType.MiniGame) {
            GameType = gameType;
        }
    }
}
