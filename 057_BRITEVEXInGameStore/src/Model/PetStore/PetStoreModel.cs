/*
 * Pet store model that resolves payment options by purchase type rather than raw position: the int
 * is cast to PetStorePurchaseTypeEnum and mapped through PetStoreConfigConstants.GetPositionId.
 */
using System.Collections.Generic;
using System.Linq;
using PaymentPageTemplate.API.Model;
using BRITEVEX.Payments.API.Model;

namespace BRITEVEX.InGameStore.Model.PetStore {

    public class PetStoreModel : AbstractStoreModel {
        public PetStoreModel(List<OfferModel> offers,
            IDictionary<CurrencyId, double> balances)
            : base(offers, balances) {
        }

        /// <summary>
        /// Example: the cat box maps to position 2, so the first offer at position 2 supplies the
        /// options; null if none exists.
        /// </summary>
        public override PaymentPageTemplateOptionModel GetPaymentOptionsByType(int purchaseType) {
            return Offers
                .FirstOrDefault(
                    o => o.PositionId == PetStoreConfigConstants.GetPositionId((PetStorePurchaseTypeEnum)purchaseType))?.
                PaymentOptions;
        }

    }

}
