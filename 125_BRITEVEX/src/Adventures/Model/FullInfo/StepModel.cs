/*
 * One mission step with its id, position, name, type, rewards and a mutable state. The constructor
 * folds the sku of each reward into a RewardClassSet flag set once, so HasRewardClass is a bitwise
 * test that does not rescan the rewards. HasCardsClass, in contrast, scans the rewards for a card
 * reward of the given card type. The protected constructor serves subclass sentinels and Empty.
 */
using BRITEVEX.Adventures.API.Dto;
using BRITEVEX.SlotoCards.API.Model;
using Core.Utils;

namespace BRITEVEX.Adventures.Model.FullInfo {
    public class StepModel {
        public readonly long Id;
        public readonly int Position;
        public readonly string Name = string.Empty;
        public readonly AdventuresStepType Type;
        /// <summary>
        /// The field initializers give sentinels from the protected constructor a non-null name and
        /// reward array; the public constructor replaces both with its arguments.
        /// </summary>
        public readonly RewardModel[] Rewards = Array<RewardModel>.Empty;
        /// <summary>
        /// Set only by the public constructor; otherwise it keeps the enum's default value.
        /// </summary>
        public readonly RewardClassSet RewardClassSet;
        /// <summary>
        /// State is the only member that can change after construction.
        /// </summary>
        public AdventuresStepState State { get; set; }

        public StepModel(long id, int position, string name, AdventuresStepType type, AdventuresStepState state, RewardModel[] rewards) {
            Id = id;
            Position = position;
            Name = name;
            Type = type;
            State = state;
            Rewards = rewards;
            RewardClassSet = PreparePrizeSet();
        }

        protected StepModel() { }

        public bool HasRewardClass(RewardClassSet rewardClassSet) {
            // True only when every flag in the argument is present. Example: rewards Coins and
            // StarDice give Coins | Booster, so Booster alone is true but Booster | Cards is
            // false.
            return (RewardClassSet & rewardClassSet) == rewardClassSet;
        }

        private RewardClassSet PreparePrizeSet() {
            RewardClassSet result = RewardClassSet.None;
            foreach (var modelReward in Rewards) {
                result |= GetRewardClass(modelReward.SkuId);
            }
            return result;
        }

        /// <summary>
        /// Skus not listed here add no flag.
        /// </summary>
        private static RewardClassSet GetRewardClass(AdventuresRewardSkuIdType skuId) {
            RewardClassSet result = RewardClassSet.None;
            switch (skuId) {
                case AdventuresRewardSkuIdType.Coins:
                    result = RewardClassSet.Coins;
                    break;
                case AdventuresRewardSkuIdType.MegaBonanzy:
                case AdventuresRewardSkuIdType.LevelBoom:
                case AdventuresRewardSkuIdType.StarDice:
                    result = RewardClassSet.Booster;
                    break;
                case AdventuresRewardSkuIdType.SlotoCards:
                    result = RewardClassSet.Cards;
                    break;
                case AdventuresRewardSkuIdType.CommunalEvents:
                    result = RewardClassSet.CommunalEvents;
                    break;
                case AdventuresRewardSkuIdType.MiniGame:
                    result = RewardClassSet.MiniGame;
                    break;
                case AdventuresRewardSkuIdType.SicBo:
                    result = RewardClassSet.SicBo;
                    break;
                case AdventuresRewardSkuIdType.JackpotRoulette:
                    result = RewardClassSet.JackpotRoulette;
                    break;
            }

            return result;
        }

        public bool HasCardsClass(SlotoCardType cardsSetType) {
            // The cast relies on every reward with the SlotoCards sku being a
            // SlotoCardsRewardModel.
            return System.Linq.Enumerable.Any(Rewards, (reward) => (reward.SkuId == AdventuresRewardSkuIdType.SlotoCards) &&
                                                                ((SlotoCardsRewardModel)reward).CardType == cardsSetType);
        }

        public readonly static StepModel Empty = new StepModel();
    }
}
