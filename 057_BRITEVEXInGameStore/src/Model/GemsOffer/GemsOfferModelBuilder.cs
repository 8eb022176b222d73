/*
 * Builds and maintains the single-button gems offer store model. BuildModel prepares offers from
 * the page template, requires exactly GemsOfferPredefinedOffersAmount of them, wraps them with the
 * balances in a GemsOfferStoreModel and adds one Active button priced from the offer at Position.
 * UpdateModel swaps in fresh offers and reprices that button. The purchase hooks only set and
 * clear the button's accepted flag, so the button is never disabled during a purchase.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.InGameStore.Model.PetStore;
using XLog;

namespace BRITEVEX.InGameStore.Model.GemsOffer {

    public class GemsOfferModelBuilder : StoreModelBuilderBase {

        /// <summary>
        /// Only offer position used; the one button is created with this value and priced from the
        /// offer at it.
        /// </summary>
        public const int Position = 1;

        public override IStoreModel BuildModel(PaymentPageTemplate.API.Model.PaymentPageTemplateModel
            pageTemplateModel,
            IDictionary<Payments.API.Model.CurrencyId, double> balances) {

            var offers = PrepareOffers(pageTemplateModel);
            // Any other count, for example zero offers, yields null instead of a model.
            if (offers.Count != PetStoreConfigConstants.GemsOfferPredefinedOffersAmount) {
                return null;
            }

            var gemsOffer = new GemsOfferStoreModel(offers, balances);
            CreateButtonsParams(gemsOffer);

            return gemsOffer;
        }

        private static void CreateButtonsParams(
            GemsOfferStoreModel storeModel) {
            var buttonsParams = new List<ButtonParams>();

            double cost = GetCostByPositionId(storeModel.Offers, Position);
            buttonsParams.Add(new ButtonParams(Position,
                ButtonStateEnum.Active, cost, 0));

            storeModel.ButtonsParams = buttonsParams;
        }

        /// <summary>
        /// The first offer with a matching PositionId wins; 0 when none matches.
        /// </summary>
        private static double GetCostByPositionId(List<OfferModel> offers, int positionId) {
            var offer = offers.FirstOrDefault(o => o.PositionId == positionId);

            return offer?.Cost ?? 0;
        }

        /// <summary>
        /// Only the matching button is flagged; a purchase type with no button changes nothing.
        /// </summary>
        public override void UpdateAfterPurchaseStarted(IStoreModel storeModel, int purchaseType) {
            storeModel.ButtonsParams.FirstOrDefault(bp => bp.PurchaseType == purchaseType)?.SetAsAccepted(true);
        }

        public override void UpdateAfterPurchase(IStoreModel storeModel, int purchaseType) {
            storeModel.ButtonsParams.FirstOrDefault(bp => bp.PurchaseType == purchaseType)?.SetAsAccepted(false);
        }


        public override void UpdateModel(IStoreModel storeModel,
            PaymentPageTemplate.API.Model.PaymentPageTemplateModel pageTemplateModel) {

            var gemsOffer = CastToGemsOfferStoreModel(storeModel);

            var newOffers = PrepareOffers(pageTemplateModel);

            // Offers are swapped first so the repricing below reads the new costs.
            gemsOffer.UpdateOffers(newOffers);

            UpdateButtonsParams(gemsOffer);
        }

        public override void UpdateButtonsParams(IStoreModel storeModel) {

            var gemsOffer = CastToGemsOfferStoreModel(storeModel);

            // The cast failed and was logged; no button is touched.
            if (gemsOffer == null) {
                return;
            }

            // Assumes the one button made by CreateButtonsParams; it is set Active regardless of
            // any balance.
            var cost = GetCostByPositionId(storeModel.Offers, Position);
            //isCostAccessible is always true

            gemsOffer.ButtonsParams[0].Update(ButtonStateEnum.Active, cost, 0);
        }

        /// <summary>
        /// Returns null, after logging an error, for any model that is not a GemsOfferStoreModel.
        /// </summary>
        private static GemsOfferStoreModel CastToGemsOfferStoreModel(IStoreModel storeModel) {
            var gemsOffer = storeModel as GemsOfferStoreModel;

            if (!(storeModel is GemsOfferStoreModel)) {
                Log.Error("Can not cast IStoreModel to PetStoreModel");
            }

            return gemsOffer;
        }

        private static readonly Logger Log = LogManager.Default.GetLogger("GemsOfferModelBuilder");
    }

}
