/*
 * Store model for the astrology limited offer; it forwards offers and balances to
 * EvroTecStoreModel and adds no behaviour of its own.
 */
using System.Collections.Generic;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.InGameStore.Model.EvroTec;

namespace BRITEVEX.InGameStore.Model.Astrology {

    public class AstrologyLimitedOfferStoreModel : EvroTecStoreModel {

        public AstrologyLimitedOfferStoreModel(List<OfferModel> offers,
                                              IDictionary<CurrencyId, double> balances)
            : base(offers, balances) {
        }

    }

}
