using System.Linq;
using BRITEVEX.PickGame.API.Enum;
using BRITEVEX.PickGame.API.Model.Rewards;
using BRITEVEX.PickGame.Model.Dto.Rewards;

namespace BRITEVEX.PickGame.API.Model
{
    /// <summary>
    /// A pick's result: the item revealed, the extra picks left and whether this pick used one, what the pick does to
    /// the board, the coins (or else gems) it pays (-1 for none) and its rewards. Empty is the one instance of no
    /// result.
    /// </summary>
    public class PickGamePickItemModel
    {
        public static readonly PickGamePickItemModel Empty = new PickGamePickItemModel(
            new PickGameItemInfoModel(0, PickGameItemType.Unknown, Bundles.API.Model.BundleModel.Empty), 0,
            PickItemOutcome.Unknown, false, -1, new PickGameBaseRewardModel[0]);

        public PickGamePickItemModel(PickGameItemInfoModel item, int extraPicksAmount, PickItemOutcome outcome,
            bool extraPickUsed, double rewardAmount, PickGameBaseRewardModel[] rewardInfoList)
        {
            Item = item;
            ExtraPicksAmount = extraPicksAmount;
            Outcome = outcome;
            ExtraPickUsed = extraPickUsed;
            RewardAmount = rewardAmount;
            RewardInfoList = rewardInfoList;
        }

        public PickGameItemInfoModel Item { get; }

        public int ExtraPicksAmount { get; }

        public PickItemOutcome Outcome { get; }

        public bool ExtraPickUsed { get; }

        public double RewardAmount { get; }

        public PickGameBaseRewardModel[] RewardInfoList { get; }

        /// <summary>What the picked item turned out to hold.</summary>
        public PickGameItemType RealPickResult => Item.Type;

        /// <summary>Whether the pick pays coins (then RewardAmount is their amount).</summary>
        public bool HasCoinsReward => RewardInfoList.Any(r => r.SkuId == PickGameSkuIdStorage.Coin);
    }
}
