/*
 * Puzzle store model that resolves payment options by purchase type: the int is cast to
 * PuzzleStorePurchaseTypeEnum and mapped to a position through PuzzleStoreConfigConstants.
 */
using System.Collections.Generic;
using System.Linq;
using PaymentPageTemplate.API.Model;
using BRITEVEX.Payments.API.Model;

namespace BRITEVEX.InGameStore.Model.PuzzleStore {

    public class PuzzleStoreModel : AbstractStoreModel {

        /// <summary>
        /// Example: the koala box maps to position 2, so the first offer there supplies the
        /// options; null if no offer matches.
        /// </summary>
        public override PaymentPageTemplateOptionModel GetPaymentOptionsByType(int purchaseType) {
            return Offers
                .FirstOrDefault(
                    o => o.PositionId
                         == PuzzleStoreConfigConstants.GetPositionId((PuzzleStorePurchaseTypeEnum) purchaseType))?.
                PaymentOptions;
        }

        public PuzzleStoreModel(List<OfferModel> offers,
            IDictionary<CurrencyId, double> balances)
            : base(offers, balances) {
        }
    }

}
