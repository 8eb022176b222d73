using SF.Common.Model;

namespace BRITEVEX.PlayerProfile.Stash.Model.Dto.StarterKit
{
    /// <summary>A reward a starter kit gives: its SKU and its data (the card pack it opens).</summary>
    public class StarterKitRewardDto
    {
        public SkuId skuId;
        public StarterKitRewardSkuDataDto skuData;
    }
}
