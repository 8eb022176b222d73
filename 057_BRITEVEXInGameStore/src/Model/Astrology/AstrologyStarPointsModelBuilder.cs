/*
 * Specializes the shared EvroTec model builder for astrology: it uses the Black currency, creates
 * AstrologyStarPointsStoreModel, and bases its rules on the left and right promotion position ids
 * from AstrologyStoreConfigConstants. A second page counts as available only when an offer at that
 * side's position has a positive cost in real currency.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.InGameStore.Model.EvroTec;
using BRITEVEX.Payments.API.Model;

namespace BRITEVEX.InGameStore.Model.Astrology
{
    public class AstrologyStarPointsModelBuilder : EvroTecStoreModelBuilder
    {
        protected override CurrencyId Currency => CurrencyId.Black;

        protected override EvroTecStoreModel GetStoreModel(List<OfferModel> offers, IDictionary<CurrencyId, double> balances)
        {
            return new AstrologyStarPointsStoreModel(offers, balances);
        }

        protected override bool HasPredefinedAmountOfOffers(List<OfferModel> offers)
        {
            // Requires exactly 2 offers; one or three offers both fail.
            return offers.Count == AstrologyStoreConfigConstants.PredefinedOffersAmount;
        }

        protected override bool IsGameManiaSecondPageAvailable(List<OfferModel> offers)
        {
            // An offer at position 2 costing 4.99 in Real currency makes this true, while the same
            // offer at cost 0 or priced in Black does not.
            return offers.Any(o => AstrologyStoreConfigConstants.RightSidePromotionPositionId == o.PositionId && o.Cost > 0 && o.PaymentOptions.CurrencyId == CurrencyId.Real);
        }

        protected override bool IsFunTimeSecondPageAvailable(List<OfferModel> offers)
        {
            return offers.Any(o => AstrologyStoreConfigConstants.LeftSidePromotionPositionId == o.PositionId && o.Cost > 0 && o.PaymentOptions.CurrencyId == CurrencyId.Real);
        }

        protected override double GetCostForType(EvroTecPurchaseTypeEnum type, List<OfferModel> offers)
        {
            // Every purchase type maps to position 1 or 2, with unlisted types falling back to 1.
            var positionId = AstrologyStoreConfigConstants.GetPositionId(type);
            return GetCostByPositionId(offers, positionId);
        }
    }
}
