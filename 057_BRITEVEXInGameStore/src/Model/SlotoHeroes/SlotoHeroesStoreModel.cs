/*
 * Store model for the SlotoHeroes layout, where a purchase type is resolved to payment options by
 * matching the box type of an offer's lootbox benefit.
 */
using System.Collections.Generic;
using PaymentPageTemplate.API.Model;
using PaymentPageTemplate.API.Model.Benefits;
using SF.Common.Model;
using BRITEVEX.Payments.API.Model;

namespace BRITEVEX.InGameStore.Model.SlotoHeroes
{
    public class SlotoHeroesStoreModel : AbstractStoreModel
    {
        public SlotoHeroesStoreModel(List<OfferModel> offers, IDictionary<CurrencyId, double> balances) : base(offers,
            balances)
        {
        }

        /// <summary>
        /// Scans offers in list order, considering only those whose first main benefit has the
        /// compared SkuId, and returns the first one whose lootbox box type equals the box type
        /// mapped from the purchase type; returns null when none matches.
        /// </summary>
        public override PaymentPageTemplateOptionModel GetPaymentOptionsByType(int purchaseType)
        {
            foreach (var offer in Offers)
            {
                if (offer.BundleItemSkuId == (SkuId) 211) // create lootbox sku id
                {
                    var boxBenefit = offer.GetBenefitModel<PaymentPageTemplateBenefitCreateLootboxModel>();
                    if (boxBenefit != null &&
                        boxBenefit.BoxType == SlotoHeroesStoreConfigConstants.GetBoxType(
                            (SlotoHeroesStorePurchaseTypeEnum) purchaseType))
                    {
                        return offer.PaymentOptions;
                    }
                }
            }

            return null;
        }
    }
}
