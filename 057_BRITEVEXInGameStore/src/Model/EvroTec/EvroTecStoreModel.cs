/*
 * Store model for the EvroTec layout that exposes coin and gem balances and carries per-group
 * page, week and upgrade fields, which EvroTecStoreModelBuilder writes; it resolves a purchase
 * type to payment options through that type's position id.
 */
using System.Collections.Generic;
using System.Linq;
using PaymentPageTemplate.API.Model;
using SF.Common.Model;
using BRITEVEX.Payments.API.Model;

namespace BRITEVEX.InGameStore.Model.EvroTec
{
    public class EvroTecStoreModel : AbstractStoreModel
    {
        /// <summary>
        /// Virtual, so a subclass can read the spending balance from another source.
        /// </summary>
        public virtual double CoinsBalance => GetBalance(CurrencyId.Coins);
        public double GemsBalance => GetBalance(CurrencyId.Free);
        public bool IsFunTimeSecondPageAvailable;
        public bool IsGameManiaSecondPageAvailable;
        public int FunTimePageId;
        public int GameManiaPageId;
        public string FunTimeWeeks;
        public bool IsFunTimeOneWeek;
        public string GameManiaWeeks;
        public bool IsGameManiaOneWeek;
        public StorePageState FunTimeUpgradePageState;
        public StorePageState GameManiaUpgradePageState;
        public bool IsFunTimeFullyUpgraded;
        public bool IsGameManiaFullyUpgraded;

        public EvroTecStoreModel(List<OfferModel> offers, IDictionary<CurrencyId, double> balances) : base(offers,
            balances)
        {
        }

        public override PaymentPageTemplateOptionModel GetPaymentOptionsByType(int purchaseType)
        {
            // Several purchase types share a position id, so they resolve to the same offer; the
            // result is null when no offer sits at that position.
            var value = Offers.FirstOrDefault(o =>
                            o.PositionId == EvroTecStoreConfigConstants.GetPositionId((EvroTecPurchaseTypeEnum)purchaseType));
            return value?.PaymentOptions;
        }
    }
}
