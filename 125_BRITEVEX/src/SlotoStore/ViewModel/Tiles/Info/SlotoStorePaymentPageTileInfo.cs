/*
 * Immutable data for a payment-page tile: price, old price and currency, the mobile product, the
 * page and bundle identifiers, and the bundle's benefit entries. Deriving from
 * SlotoStoreTileInfoBase lets it sit in SlotoStoreTileContent.Info.
 */
using BRITEVEX.Payments.API.Model;
using BRITEVEX.SlotoStore.ViewModel.Tiles.Info.Benefits;

namespace BRITEVEX.SlotoStore.ViewModel.Tiles.Info
{
    public class SlotoStorePaymentPageTileInfo : SlotoStoreTileInfoBase
    {
        public readonly int OptionId;
        public readonly double Cost;
        public readonly double OldCost;
        public readonly CurrencyId CurrencyId;

        public readonly string MobileProductName;
        public readonly int MobileProductId;

        public readonly long PageAttributeId;
        public readonly int PaymentTypeId;
        public readonly long BundleId;
        /// <summary>
        /// The array is held by reference, and each entry's PackageSizeIndex stays writable even
        /// though this field is readonly.
        /// </summary>
        public readonly SlotoStoreBenefitInfo[] Bundle;
        public readonly int PaymentPageId;

        public SlotoStorePaymentPageTileInfo(int optionId, double cost, double oldCost, CurrencyId currencyId, string mobileProductName, int mobileProductId, long pageAttributeId, int paymentTypeId, long bundleId, SlotoStoreBenefitInfo[] bundle,
            int paymentPageId)
        {
            OptionId = optionId;
            Cost = cost;
            OldCost = oldCost;
            CurrencyId = currencyId;
            MobileProductName = mobileProductName;
            MobileProductId = mobileProductId;
            PageAttributeId = pageAttributeId;
            PaymentTypeId = paymentTypeId;
            BundleId = bundleId;
            Bundle = bundle;
            PaymentPageId = paymentPageId;
        }
    }
}
