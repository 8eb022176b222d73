using SF.Common.Model;

namespace BRITEVEX.PlayerProfile.Stash.Model
{
    /// <summary>A reward a starter kit gives: its SKU and its data (the card pack it opens).</summary>
    public class StashItemRewardModel
    {
        public StashItemRewardModel(SkuId skuId, StashItemRewardSkuDataModel skuData)
        {
            SkuId = skuId;
            SkuData = skuData;
        }

        public SkuId SkuId { get; }

        public StashItemRewardSkuDataModel SkuData { get; }
    }
}
