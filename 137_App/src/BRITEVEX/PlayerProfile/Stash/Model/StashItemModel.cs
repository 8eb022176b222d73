using System.Collections.Generic;
using SF.Common.Model;

namespace BRITEVEX.PlayerProfile.Stash.Model
{
    /// <summary>
    /// One item of the stash: its SKU and how many the player holds. A starter kit also has its artwork's asset id
    /// (shown as a picture instead of the SKU's own look), its rewards, and the cards those rewards give (filled once
    /// the cards feature has described the packs).
    /// </summary>
    public class StashItemModel
    {
        public StashItemModel(SkuId skuId, double count, string assetId = null, List<StashItemRewardModel> rewards = null)
        {
            SkuId = skuId;
            Count = count;
            AssetId = assetId;
            Rewards = rewards;
        }

        public SkuId SkuId { get; }

        public double Count { get; set; }

        /// <summary>The asset pack of a starter kit's own images; null for an item shown by its SKU.</summary>
        public string AssetId { get; }

        /// <summary>A starter kit's rewards; null for any other item.</summary>
        public List<StashItemRewardModel> Rewards { get; }

        /// <summary>The cards a starter kit gives, by kind.</summary>
        public List<StashItemTooltipModel> TooltipItems { get; set; } = new List<StashItemTooltipModel>();
    }
}
