/*
 * Builds the SlotoHeroes store model, whose boxes are priced by lootbox box type rather than by
 * offer position, and moves its buttons through a purchase. BuildModel wraps all prepared offers
 * without a count check and creates one button per SlotoHeroesStorePurchaseTypeEnum value, Active
 * when SlotoHeroesCoins cover the cost. The _isButtonsEnabled flag is cleared by
 * UpdateAfterPurchaseStarted and set by BuildModel and UpdateAfterPurchase. While it is clear,
 * UpdateButtonsParams keeps every button Inactive. Old cost is always 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PaymentPageTemplate.API.Model;
using PaymentPageTemplate.API.Model.Benefits;
using XLog;

namespace BRITEVEX.InGameStore.Model.SlotoHeroes {

    public class SlotoHeroesStoreModelBuilder : StoreModelBuilderBase {

        /// <summary>
        /// Instance state shared by every model this builder updates.
        /// </summary>
        bool _isButtonsEnabled;

        public override IStoreModel BuildModel(PaymentPageTemplateModel pageTemplateModel,
            IDictionary<Payments.API.Model.CurrencyId, double> balances) {

            _isButtonsEnabled = true;

            // Any number of offers is accepted, including none, in which case every box costs 0.
            var sloto = new SlotoHeroesStoreModel(PrepareOffers(pageTemplateModel), balances);
            CreateButtonsParams(sloto);

            return sloto;
        }

        public override void UpdateModel(IStoreModel storeModel, PaymentPageTemplateModel pageTemplateModel) {
            var sloto = CastToSlotoHeroesStoreModel(storeModel);

            var newOffers = PrepareOffers(pageTemplateModel);

            sloto.UpdateOffers(newOffers);

            UpdateButtonsParams(sloto);
        }

        public override void UpdateButtonsParams(IStoreModel storeModel) {

            var sloto = CastToSlotoHeroesStoreModel(storeModel);

            if (sloto == null) {
                return;
            }

            // Cost is re-read by box type; the state is Active only when coins cover it and no
            // purchase is pending.
            foreach (var p in sloto.ButtonsParams) {
                var cost = GetCostForType((SlotoHeroesStorePurchaseTypeEnum) p.PurchaseType, storeModel.Offers);
                var isCostAccessible = IsCostAccessible(cost,
                    sloto) && _isButtonsEnabled;
                p.Update(GetButtonState(isCostAccessible),
                    cost, 0);
            }
        }

        public override void UpdateAfterPurchaseStarted(IStoreModel storeModel, int purchaseType) {
            storeModel.ButtonsParams.FirstOrDefault(bp => bp.PurchaseType == purchaseType)?.SetAsAccepted(true);

            // Every button turns Inactive and the flag is cleared, while the accepted flag set
            // above stays on the purchased button.
            DisableButtons(storeModel);
        }

        private void DisableButtons(IStoreModel petStoreModel) {
            foreach (var p in petStoreModel.ButtonsParams) {
                // Cost is kept; old cost is forced to 0.
                p.Update(GetButtonState(false), p.Cost, 0);
            }

            _isButtonsEnabled = false;
        }


        public override void UpdateAfterPurchase(IStoreModel storeModel, int purchaseType) {
            // Re-enabled so the next UpdateButtonsParams computes states from the balance again.
            _isButtonsEnabled = true;
            storeModel.ButtonsParams.FirstOrDefault(bp => bp.PurchaseType == purchaseType)?.SetAsAccepted(false);

            // Bought for the purchased type and NotAvailable for the rest, until the buttons are
            // recomputed.
            foreach (var p in storeModel.ButtonsParams) {
                var buttonState = p.PurchaseType == purchaseType
                    ? ButtonStateEnum.Bought
                    : ButtonStateEnum.NotAvailable;
                p.Update(buttonState, p.Cost, 0);
            }

        }

        private static readonly Logger Log = LogManager.Default.GetLogger("SlotoHeroesStoreModelBuilder");


        private static void CreateButtonsParams(SlotoHeroesStoreModel slotoHeroesStoreModel) {
            var buttonsParams = new List<ButtonParams>();
            // Buttons follow the enum's ascending numeric order, one per value.
            foreach (SlotoHeroesStorePurchaseTypeEnum purchaseType in Enum.GetValues(
                typeof(SlotoHeroesStorePurchaseTypeEnum))) {
                var cost = GetCostForType(purchaseType, slotoHeroesStoreModel.Offers);
                var isCostAccessible = IsCostAccessible(cost, slotoHeroesStoreModel);
                buttonsParams.Add(new ButtonParams((int) purchaseType,
                    GetButtonState(isCostAccessible), cost, 0));
            }

            slotoHeroesStoreModel.ButtonsParams = buttonsParams;
        }

        /// <summary>
        /// The box type string comes from SlotoHeroesStoreConfigConstants.GetBoxType.
        /// </summary>
        private static double GetCostForType(SlotoHeroesStorePurchaseTypeEnum type, List<OfferModel> offers) {
            var boxType = SlotoHeroesStoreConfigConstants.GetBoxType(type);

            return GetCostByBoxType(offers, boxType);
        }

        /// <summary>
        /// Linear scan that returns the cost of the first offer whose bundle sku id equals
        /// SlotoHeroesBundleSkuenSkuId and whose lootbox benefit has the given box type. The
        /// benefit is read only after the sku id matches, and the method returns 0 when nothing
        /// matches.
        /// </summary>
        private static double GetCostByBoxType(List<OfferModel> offers, string boxType) {
            foreach (var offer in offers) {
                if ((long)offer.BundleItemSkuId == SlotoHeroesBundleSkuenSkuId &&
                    offer.GetBenefitModel<PaymentPageTemplateBenefitCreateLootboxModel>().BoxType == boxType) {
                    return offer.Cost;
                }
            }

            return 0;
        }

        /// <summary>
        /// True when the SlotoHeroesCoins balance is at least the cost; 300 coins against cost 300
        /// gives true.
        /// </summary>
        private static bool IsCostAccessible(double cost, SlotoHeroesStoreModel storeModel) {
            return storeModel.GetBalance(Payments.API.Model.CurrencyId.SlotoHeroesCoins) >= cost;
        }

        private static ButtonStateEnum GetButtonState(bool isCostAccessible) {
            return isCostAccessible ? ButtonStateEnum.Active : ButtonStateEnum.Inactive;
        }


        /// <summary>
        /// Sku id an offer must carry to price a SlotoHeroes box.
        /// </summary>
        private const int SlotoHeroesBundleSkuenSkuId = 211;

        /// <summary>
        /// Returns null and logs an error for any other model type.
        /// </summary>
        private static SlotoHeroesStoreModel CastToSlotoHeroesStoreModel(IStoreModel storeModel) {
            var sloto = storeModel as SlotoHeroesStoreModel;

            if (!(storeModel is SlotoHeroesStoreModel)) {
                Log.Error("Can not cast IStoreModel to SlotoHeroesStoreModel");
            }

            return sloto;
        }
    }

}
