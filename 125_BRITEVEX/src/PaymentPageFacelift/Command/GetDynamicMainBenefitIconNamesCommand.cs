/*
 * Builds icon asset names for the main benefits tied to the given SKUs in a payment page model,
 * joining the per-SKU names in the order of skus.
 */
using System.Linq;
using BRITEVEX.Payments.API.Model;
using PaymentPageTemplate.API.Model;
using SF.Common.Model;
using PaymentPageTemplate.API.Model.Benefits;

namespace BRITEVEX.PaymentPageFacelift.Command
{
    public class GetDynamicMainBenefitIconNamesCommand
    {
        public string[] Execute(SkuId[] skus, PaymentPageTemplateModel pageModel)
        {
            return skus.SelectMany(sku => GetBenefitNamesBySku(sku, pageModel)).ToArray();
        }

#region Private methods
        /// <summary>
        /// Walks every card holder, card and option, keeps the main benefits for this sku, and
        /// appends PackageSizeIndex plus one to the sku's prefix from MainBenefitsIconsTypeMap. For
        /// example, index 0 gives the prefix followed by 1.
        /// </summary>
        private static string[] GetBenefitNamesBySku(SkuId sku, PaymentPageTemplateModel pageModel)
        {
            return pageModel.CardHolders
                .SelectMany(cardHolder => cardHolder.Cards)
                .SelectMany(card => card.Options)
                .SelectMany(option => option.MainBenefits)
                .Where(benefit => benefit.SkuId == sku)
                .Select(benefit => benefit.GetBenefitData<PaymentPageTemplateBenefitDataAmountBase>())
                .Select(data => PaymentPageFaceliftDynamicAssetsIds.MainBenefitsIconsTypeMap[sku] + (data.PackageSizeIndex + 1))
                .ToArray();
        }
#endregion
    }
}
