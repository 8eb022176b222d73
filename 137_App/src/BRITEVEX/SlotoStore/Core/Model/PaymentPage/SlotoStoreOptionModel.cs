/*
 * Holds one payment page option's data, all fixed by the constructor except IsUsed. The page model
 * reads IsUsed across its options and counts the page as used only once every option has it set.
 */
using BRITEVEX.Payments.API.Model;

namespace BRITEVEX.SlotoStore.Core.Model.PaymentPage
{
    /// <summary>
    /// One option of a store payment page: its price, product and bundle. IsUsed is set once a tile shows it.
    /// </summary>
    public class SlotoStoreOptionModel
    {
        public readonly int OptionId;
        public readonly double Cost;
        public readonly double OldCost;
        public readonly CurrencyId CurrencyId;
        public readonly string MobileProductName;
        public readonly int MobileProductId;
        public readonly long PageAttributeId;
        public readonly int PaymentTypeId;
        /// <summary>
        /// Compare with SlotoStoreAlternativePriceModel.Empty (default currency, value 0) to tell
        /// whether the option has a local price.
        /// </summary>
        public readonly SlotoStoreAlternativePriceModel AlternativePrice;
        public readonly long BundleId;
        /// <summary>
        /// The array passed in is kept as the same reference, so later changes to that array show
        /// here.
        /// </summary>
        public readonly SlotoStoreBundleItemModel[] Bundle;

        /// <summary>
        /// Starts false. A page with an empty Options array counts as used from the start, because
        /// All is true on an empty sequence.
        /// </summary>
        public bool IsUsed { get; set; }

        public SlotoStoreOptionModel(int optionId, double cost, double oldCost, CurrencyId currencyId, string mobileProductName,
            int mobileProductId, long pageAttributeId, int paymentTypeId, SlotoStoreAlternativePriceModel alternativePrice, long bundleId,
            SlotoStoreBundleItemModel[] bundle)
        {
            OptionId = optionId;
            Cost = cost;
            OldCost = oldCost;
            CurrencyId = currencyId;
            MobileProductName = mobileProductName;
            MobileProductId = mobileProductId;
            PageAttributeId = pageAttributeId;
            PaymentTypeId = paymentTypeId;
            AlternativePrice = alternativePrice;
            BundleId = bundleId;
            Bundle = bundle;
        }
    }
}
