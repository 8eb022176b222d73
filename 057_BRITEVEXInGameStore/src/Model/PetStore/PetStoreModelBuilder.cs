/*
 * Builds the three-box pet store model and drives its buttons through a purchase. BuildModel
 * accepts exactly PredefinedOffersAmount offers and creates one button per
 * PetStorePurchaseTypeEnum value, Active when the gem balance covers the price. The
 * _isButtonsEnabled flag is shared between calls: UpdateAfterPurchaseStarted clears it while
 * disabling every button, and UpdateButtonsParams keeps buttons Inactive while it is clear.
 * UpdateAfterPurchase sets it again while marking the bought box Bought and every other box
 * NotAvailable. The expected order is BuildModel, any UpdateModel refreshes, then
 * UpdateAfterPurchaseStarted followed by UpdateAfterPurchase.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using XLog;

namespace BRITEVEX.InGameStore.Model.PetStore {

    public class PetStoreModelBuilder : StoreModelBuilderBase {

        /// <summary>
        /// Held per builder instance, so every model this builder updates shares it.
        /// </summary>
        bool _isButtonsEnabled;

        public override IStoreModel BuildModel(PaymentPageTemplate.API.Model.PaymentPageTemplateModel
            pageTemplateModel,
            IDictionary<Payments.API.Model.CurrencyId, double> balances) {

            // Reset on each build so a purchase left pending on an earlier model does not keep the
            // new model's buttons Inactive.
            _isButtonsEnabled = true;

            var offers = PrepareOffers(pageTemplateModel);
            if (offers.Count != PetStoreConfigConstants.PredefinedOffersAmount) {
                return null;
            }

            var pet = new PetStoreModel(offers, balances);
            CreateButtonsParams(pet);

            return pet;
        }

        public override void UpdateModel(IStoreModel storeModel,
            PaymentPageTemplate.API.Model.PaymentPageTemplateModel pageTemplateModel) {

            var pet = CastToPetStoreModel(storeModel);

            var newOffers = PrepareOffers(pageTemplateModel);

            pet.UpdateOffers(newOffers);

            UpdateButtonsParams(pet);
        }

        public override void UpdateButtonsParams(IStoreModel storeModel) {

            var pet = CastToPetStoreModel(storeModel);

            if (pet == null) {
                return;
            }

            // Cost is re-read from the current offers; the state is Active only if gems cover it
            // and no purchase is pending.
            foreach (var p in pet.ButtonsParams) {
                var cost = GetCostForType((PetStorePurchaseTypeEnum) p.PurchaseType, storeModel.Offers);
                var isCostAccessible = IsCostAccessible(cost, pet) && _isButtonsEnabled;
                p.Update(GetButtonState(isCostAccessible),
                    cost, 0);
            }
        }

        public override void UpdateAfterPurchaseStarted(IStoreModel storeModel, int purchaseType) {
            storeModel.ButtonsParams.FirstOrDefault(bp => bp.PurchaseType == purchaseType)?.SetAsAccepted(true);

            // Disabling after accepting leaves the accepted button's flag set while every button
            // turns Inactive.
            DisableButtons(storeModel);
        }

        private void DisableButtons(IStoreModel petStoreModel) {
            foreach (var p in petStoreModel.ButtonsParams) {
                // Cost is kept; old cost is reset to 0.
                p.Update(GetButtonState(false), p.Cost, 0);
            }

            _isButtonsEnabled = false;
        }


        public override void UpdateAfterPurchase(IStoreModel storeModel, int purchaseType) {

            // Re-enabled first so a later UpdateButtonsParams again computes Active or Inactive
            // from the balance.
            _isButtonsEnabled = true;

            storeModel.ButtonsParams.FirstOrDefault(bp => bp.PurchaseType == purchaseType)?.SetAsAccepted(false);

            // The purchased type becomes Bought and the rest NotAvailable; these states last until
            // UpdateButtonsParams overwrites them.
            foreach (var p in storeModel.ButtonsParams) {
                var buttonState = p.PurchaseType == purchaseType
                    ? ButtonStateEnum.Bought
                    : ButtonStateEnum.NotAvailable;
                p.Update(buttonState, p.Cost, 0);
            }

        }

        private static readonly Logger Log = LogManager.Default.GetLogger("PetStoreModelBuilder");

        private static void CreateButtonsParams(PetStoreModel petStoreModel) {
            var buttonsParams = new List<ButtonParams>();
            // Enum.GetValues lists values in ascending numeric order, so the buttons follow that
            // order, one per enum value.
            foreach (PetStorePurchaseTypeEnum purchaseType in (PetStorePurchaseTypeEnum[])Enum.GetValues(
                typeof(PetStorePurchaseTypeEnum))) {
                var cost = GetCostForType(purchaseType, petStoreModel.Offers);
                // No pending-purchase check here; BuildModel has just set the flag.
                var isCostAccessible = IsCostAccessible(cost, petStoreModel);
                buttonsParams.Add(new ButtonParams((int) purchaseType,
                    GetButtonState(isCostAccessible), cost, 0));
            }

            petStoreModel.ButtonsParams = buttonsParams;
        }

        /// <summary>
        /// Maps the type to its position; an unknown type maps to 0 and then prices at 0 unless an
        /// offer sits at position 0.
        /// </summary>
        private static double GetCostForType(PetStorePurchaseTypeEnum type, List<OfferModel> offers) {
            var positionId = PetStoreConfigConstants.GetPositionId(type);

            return GetCostByPositionId(offers, positionId);
        }

        private static double GetCostByPositionId(List<OfferModel> offers, int positionId) {
            var offer = offers.FirstOrDefault(o => o.PositionId == positionId);

            return offer?.Cost ?? 0;
        }

        /// <summary>
        /// Equality counts as affordable: 50 gems against cost 50 gives true, against 51 false. A
        /// missing offer costs 0, which any non-negative balance covers.
        /// </summary>
        private static bool IsCostAccessible(double cost, PetStoreModel storeModel) {
            return storeModel.GetBalance(Payments.API.Model.CurrencyId.Gem) >= cost;
        }

        private static ButtonStateEnum GetButtonState(bool isCostAccessible) {
            return isCostAccessible ? ButtonStateEnum.Active : ButtonStateEnum.Inactive;
        }

        /// <summary>
        /// Returns null after logging an error when the model is not a PetStoreModel.
        /// </summary>
        private static PetStoreModel CastToPetStoreModel(IStoreModel storeModel) {
            var pet = storeModel as PetStoreModel;

            if (!(storeModel is PetStoreModel)) {
                Log.Error("Can not cast IStoreModel to PetStoreModel");
            }

            return pet;
        }
    }

}
