using System.Collections.Generic;
using SF.Common.Model;

namespace BRITEVEX.PaymentPageFacelift
{
    /// <summary>
    /// The ids of the payment page's icons in its dynamic asset: a main benefit's icon is its SKU's prefix and the number
    /// of its package size (1 the smallest); the boosters' icons by booster SKU (no booster SKU is known to this client).
    /// </summary>
    public static class PaymentPageFaceliftDynamicAssetsIds
    {
        public static readonly IReadOnlyDictionary<SkuId, string> MainBenefitsIconsTypeMap = new Dictionary<SkuId, string>
        {
            { SkuId.Coins, "coins_" },
            { SkuId.Gems, "gems_" }
        };

        public static readonly IReadOnlyDictionary<SkuId, string> BoosterIconsTypeMap = new Dictionary<SkuId, string>();
    }
}
