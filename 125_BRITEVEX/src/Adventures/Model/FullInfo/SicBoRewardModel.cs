/*
 * Reward fixed to the SicBo sku that carries an owner string, a chips value and a chips amount.
 */
using BRITEVEX.Adventures.API.Dto;

namespace BRITEVEX.Adventures.Model.FullInfo {
    public class SicBoRewardModel : RewardModel {
        public readonly string GameOwner;
        public readonly double ChipsValue;
        public readonly int ChipsAmount;

        public SicBoRewardModel(string gameOwner, double chipsValue, int chipsAmount) : base(AdventuresRewardSkuIdType.SicBo) {
            GameOwner = gameOwner;
            ChipsAmount = chipsAmount;
            ChipsValue = chipsValue;
        }
    }
}
