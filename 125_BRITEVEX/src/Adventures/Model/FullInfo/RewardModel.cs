/*
 * Base reward identified by its sku id, with static predicates that classify any sku id. The
 * display name is looked up once in the constructor from localized text resources. Only the three
 * booster skus get a name; every other sku gets an empty string. Subclasses fix the sku and add
 * their own fields.
 */
using BRITEVEX.Adventures.API.Dto;

namespace BRITEVEX.Adventures.Model.FullInfo {
    public class RewardModel {
        public readonly AdventuresRewardSkuIdType SkuId;
        public readonly string Name;

        public RewardModel(AdventuresRewardSkuIdType skuId) {
            SkuId = skuId;
            Name = GetRewardName(skuId);
        }

        /// <summary>
        /// The same three skus are the ones GetRewardName names and StepModel maps to the Booster
        /// class.
        /// </summary>
        public static bool IsBoosterReward(AdventuresRewardSkuIdType skuId) {
            return (skuId == AdventuresRewardSkuIdType.MegaBonanzy ||
                    skuId == AdventuresRewardSkuIdType.LevelBoom ||
                    skuId == AdventuresRewardSkuIdType.StarDice);
        }

        public static bool IsCoinsReward(AdventuresRewardSkuIdType skuId) {
            return skuId == AdventuresRewardSkuIdType.Coins;
        }

        public static bool IsSlotoCardsReward(AdventuresRewardSkuIdType skuId) {
            return skuId == AdventuresRewardSkuIdType.SlotoCards;
        }

        public static bool IsMiniGameReward(AdventuresRewardSkuIdType skuId) {
            return skuId == AdventuresRewardSkuIdType.MiniGame;
        }

        public static bool IsSicBoReward(AdventuresRewardSkuIdType skuId) {
            return skuId == AdventuresRewardSkuIdType.SicBo;
        }

        public static bool IsJackpotWheelReward(AdventuresRewardSkuIdType skuId) {
            // Matches on the numeric value of the sku id rather than on a named enum member.
            return (long)skuId == 200017L;
        }

        private static string GetRewardName(AdventuresRewardSkuIdType skuId) {
            string rewardName = string.Empty;
            switch (skuId) {
                case AdventuresRewardSkuIdType.MegaBonanzy:
                    rewardName = TextResources.AppResources.Adventures_Booster_MEGA_BONANZA;
                    break;
                case AdventuresRewardSkuIdType.LevelBoom:
                    rewardName = TextResources.AppResources.Adventures_Booster_LEVEL_BOOM;
                    break;
                case AdventuresRewardSkuIdType.StarDice:
                    rewardName = TextResources.AppResources.Adventures_Booster_STAR_DICE;
                    break;
            }
            return rewardName;
        }
    }
}
