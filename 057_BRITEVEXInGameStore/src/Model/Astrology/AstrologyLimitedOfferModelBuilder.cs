/*
 * Builds and maintains a single-button store model for an astrology limited offer. BuildModel
 * turns the page template into offers, requires exactly six of them, wraps them with the balances
 * in an AstrologyStarPointsStoreModel and creates one Active button priced from the offer at
 * Position. UpdateModel and UpdateButtonsParams work on the model they receive cast to
 * AstrologyLimitedOfferStoreModel: UpdateModel replaces its offers and then reprices the button.
 * The purchase hooks only set and clear the button's accepted flag, so the button is never
 * disabled during a purchase.
 */
using System.Collections.Generic;
using System.Linq;
using XLog;

namespace BRITEVEX.InGameStore.Model.Astrology {

    public class AstrologyLimitedOfferModelBuilder : StoreModelBuilderBase {

        /// <summary>
        /// Position id of the only offer the button is priced from, also passed as the button's
        /// first constructor argument.
        /// </summary>
        public const int Position = 1;

        public override IStoreModel BuildModel(PaymentPageTemplate.API.Model.PaymentPageTemplateModel
                                                   pageTemplateModel,
                                               IDictionary<Payments.API.Model.CurrencyId, double> balances) {

            var offers = PrepareOffers(pageTemplateModel);
            // Any count other than six, including zero, yields null, so callers get no model
            // rather than a partial one.
            if (offers.Count != 6) {
                return null;
            }

            var starPointsOffer = new AstrologyStarPointsStoreModel(offers, balances);
            CreateButtonsParams(starPointsOffer);

            return starPointsOffer;
        }

        private static void CreateButtonsParams(
            AstrologyStarPointsStoreModel storeModel) {
            var buttonsParams = new List<ButtonParams>();

            // Priced from the first offer at Position; 0 if no offer has that position.
            double cost = GetCostByPositionId(storeModel.Offers, Position);
            buttonsParams.Add(new ButtonParams(Position,
                ButtonStateEnum.Active, cost, 0));

            storeModel.ButtonsParams = buttonsParams;
        }

        /// <summary>
        /// Linear search for the first offer with the given PositionId; offers at positions 2 and 3
        /// searched for positionId 1 give 0.
        /// </summary>
        private static double GetCostByPositionId(List<OfferModel> offers, int positionId) {
            var offer = offers.FirstOrDefault(o => o.PositionId == positionId);

            return offer?.Cost ?? 0;
        }

        /// <summary>
        /// Marks the matching button as accepted while a purchase runs; if no button matches,
        /// nothing changes.
        /// </summary>
        public override void UpdateAfterPurchaseStarted(IStoreModel storeModel, int purchaseType) {
            storeModel.ButtonsParams.FirstOrDefault(bp => bp.PurchaseType == purchaseType)?.SetAsAccepted(true);
        }

        /// <summary>
        /// Clears the accepted flag set when the purchase started; the button's state and cost stay
        /// as they are.
        /// </summary>
        public override void UpdateAfterPurchase(IStoreModel storeModel, int purchaseType) {
            storeModel.ButtonsParams.FirstOrDefault(bp => bp.PurchaseType == purchaseType)?.SetAsAccepted(false);
        }


        public override void UpdateModel(IStoreModel storeModel,
                                         PaymentPageTemplate.API.Model.PaymentPageTemplateModel pageTemplateModel) {

            var lootBoxUpgrade = CastToLootBoxUpgradeStoreModel(storeModel);

            var newOffers = PrepareOffers(pageTemplateModel);

            // Offers are replaced before repricing so UpdateButtonsParams reads the new costs.
            lootBoxUpgrade.UpdateOffers(newOffers);

            UpdateButtonsParams(lootBoxUpgrade);
        }

        public override void UpdateButtonsParams(IStoreModel storeModel) {

            var lootBoxUpgrade = CastToLootBoxUpgradeStoreModel(storeModel);

            // The cast has already logged an error, so no button is touched.
            if (lootBoxUpgrade == null) {
                return;
            }

            // Index 0 relies on CreateButtonsParams having made exactly one button; the state is
            // set to Active whatever any balance holds.
            var cost = GetCostByPositionId(storeModel.Offers, Position);
            //isCostAccessible is always true

            lootBoxUpgrade.ButtonsParams[0].Update(ButtonStateEnum.Active, cost, 0);
        }

        /// <summary>
        /// Returns null and logs an error when the model is of any other type.
        /// </summary>
        private static AstrologyLimitedOfferStoreModel CastToLootBoxUpgradeStoreModel(IStoreModel storeModel) {
            var lootBoxUpgrade = storeModel as AstrologyLimitedOfferStoreModel;

            if (!(storeModel is AstrologyLimitedOfferStoreModel)) {
                Log.Error("Can not cast IStoreModel to AstrologyStarPointsModel");
            }

            return lootBoxUpgrade;
        }

        private static readonly Logger Log = LogManager.Default.GetLogger("AstrologyLimitedOfferModelBuilder");

    }

}
