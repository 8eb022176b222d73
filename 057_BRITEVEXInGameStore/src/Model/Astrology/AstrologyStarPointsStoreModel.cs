/*
 * Astrology store model that reads the Black balance as its coin balance and finds offers for a
 * purchase type through the position mapping in AstrologyStoreConfigConstants.
 */
using System.Collections.Generic;
using System.Linq;
using PaymentPageTemplate.API.Model;
using BRITEVEX.InGameStore.Model.EvroTec;
using BRITEVEX.Payments.API.Model;

namespace BRITEVEX.InGameStore.Model.Astrology
{
    public class AstrologyStarPointsStoreModel : EvroTecStoreModel
    {
        public override double CoinsBalance => GetBalance(CurrencyId.Black);

        public AstrologyStarPointsStoreModel(List<OfferModel> offers, IDictionary<CurrencyId, double> balances) : base(offers, balances)
        {
        }

        public override PaymentPageTemplateOptionModel GetPaymentOptionsByType(int purchaseType)
        {
            // Null when no offer sits at the mapped position.
            return Offers.FirstOrDefault(o => o.PositionId == AstrologyStoreConfigConstants.GetPositionId((EvroTecPurchaseTypeEnum)purchaseType))?.PaymentOptions;
        }

        public List<OfferModel> GetAvailableExtraPromotionOptions()
        {
            // Only cost against the Black balance is checked, so inactive offers and offers in
            // other currencies can appear here.
            return Offers.Where(o => o.Cost <= CoinsBalance).ToList();
        }
    }
}
