/*
 * Describes one mini-game item by its id, type, SKU rewards and subtype text. It splits those
 * rewards into the coin amount and all other rewards.
 */
using System.Linq;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.Model.Data;

namespace BRITEVEX.StampCards.Model
{
    public class StampMiniGameItemModel
    {
        /// <summary>
        /// Shared placeholder with id -1, Unknown type, no rewards and an empty subtype, so
        /// IsBlackDiamondTile is false for it.
        /// </summary>
        public static readonly StampMiniGameItemModel Empty = new StampMiniGameItemModel(
            -1, StampMiniGameItemType.Unknown, new SkuModel[0], string.Empty);

        private readonly string _subType;

        public int ItemId { get; }
        public StampMiniGameItemType ItemType { get; }
        public SkuModel[] Rewards { get; }

        public StampMiniGameItemModel(int itemId, StampMiniGameItemType itemType, SkuModel[] rewards, string subType)
        {
            ItemId = itemId;
            ItemType = itemType;
            Rewards = rewards;
            _subType = subType;
        }

        public double GetCoinsRewardAmount()
        {
            // The reward whose SkuId is "0" is read as coins. Only the first such reward counts,
            // and if there is none the amount is 0.
            var coinsReward = Rewards.FirstOrDefault(r => r.SkuId == "0");
            return coinsReward?.GetData<SkuDataAmountModel>().Amount ?? 0;
        }

        public SkuModel[] GetNotCoinsRewards()
        {
            // Uses the same "0" test as GetCoinsRewardAmount, so together the two methods cover
            // every reward exactly once.
            return Rewards.Where(r => r.SkuId != "0").ToArray();
        }

        /// <summary>
        /// Ordinal, case-sensitive substring check on the subtype.
        /// </summary>
        public bool IsBlackDiamondTile => _subType.Contains("BlackDiamondTile");
    }
}
