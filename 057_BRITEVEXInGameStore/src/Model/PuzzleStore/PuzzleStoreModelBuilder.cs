/*
 * Builds the three-box puzzle store model priced in Fun currency and steps its buttons through a
 * purchase. It follows the pet store builder's flow but also carries each offer's old cost from
 * its payment options into the buttons. BuildModel requires exactly PredefinedOffersAmount offers,
 * and UpdateModel replaces offers and reprices. The _isButtonsEnabled flag is cleared by
 * UpdateAfterPurchaseStarted and set by BuildModel and UpdateAfterPurchase. UpdateButtonsParams
 * keeps every button Inactive while the flag is clear.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using XLog;

namespace BRITEVEX.InGameStore.Model.PuzzleStore {

    public class PuzzleStoreModelBuilder : StoreModelBuilderBase {

        /// <summary>
        /// Shared by every model this builder instance updates; false from purchase start until
        /// purchase end or the next build.
        /// </summary>
        bool _isButtonsEnabled;

        public override IStoreModel BuildModel(PaymentPageTemplate.API.Model.PaymentPageTemplateModel
            pageTemplateModel,
            IDictionary<Payments.API.Model.CurrencyId, double> balances) {

            _isButtonsEnabled = true;

            var offers = PrepareOffers(pageTemplateModel);
            // A count other than three, including zero, returns null.
            if (offers.Count != PuzzleStoreConfigConstants.PredefinedOffersAmount) {
                return null;
            }

            var puzzle = new PuzzleStoreModel(offers, balances);
            CreateButtonsParams(puzzle);

            return puzzle;
        }

        public override void UpdateModel(IStoreModel storeModel,
            PaymentPageTemplate.API.Model.PaymentPageTemplateModel pageTemplateModel) {

            var puzzle = CastToPuzzleStoreModel(storeModel);

            var newOffers = PrepareOffers(pageTemplateModel);

            // Offers are replaced before repricing so the buttons read the new costs.
            puzzle.UpdateOffers(newOffers);

            UpdateButtonsParams(puzzle);
        }

        public override void UpdateButtonsParams(IStoreModel storeModel) {

            var puzzle = CastToPuzzleStoreModel(storeModel);

            if (puzzle == null) {
                return;
            }

            // Cost and old cost both come from the just-updated offer list; the state is Active
            // only if the Fun balance covers the cost and no purchase is pending.
            foreach (var p in puzzle.ButtonsParams) {
                var purchaseType = p.PurchaseType;
                var cost = GetCostForType((PuzzleStorePurchaseTypeEnum) purchaseType, storeModel.Offers);
                var oldCost = GetOldCostForType((PuzzleStorePurchaseTypeEnum) purchaseType, puzzle.Offers);
                var isCostAccessible = IsCostAccessible(cost, puzzle) && _isButtonsEnabled;
                p.Update(GetButtonState(isCostAccessible),
                    cost, oldCost);
            }
        }

        public override void UpdateAfterPurchaseStarted(IStoreModel storeModel, int purchaseType) {
            storeModel.ButtonsParams.FirstOrDefault(bp => bp.PurchaseType == purchaseType)?.SetAsAccepted(true);

            // Every button turns Inactive while the accepted flag set above stays on the purchased
            // one.
            DisableButtons(storeModel);
        }

        private void DisableButtons(IStoreModel puzzleStoreModel) {
            foreach (var p in puzzleStoreModel.ButtonsParams) {
                // Cost and old cost are kept; only the state changes.
                p.Update(GetButtonState(false), p.Cost, p.OldCost);
            }

            _isButtonsEnabled = false;
        }

        public override void UpdateAfterPurchase(IStoreModel storeModel, int purchaseType) {

            // Set again so later UpdateButtonsParams calls can make buttons Active.
            _isButtonsEnabled = true;

            storeModel.ButtonsParams.FirstOrDefault(bp => bp.PurchaseType == purchaseType)?.SetAsAccepted(false);

            // The purchased type becomes Bought and the others NotAvailable, with prices kept;
            // UpdateButtonsParams overwrites these states on its next run.
            foreach (var p in storeModel.ButtonsParams) {
                var buttonState = p.PurchaseType == purchaseType
                    ? ButtonStateEnum.Bought
                    : ButtonStateEnum.NotAvailable;
                p.Update(buttonState, p.Cost, p.OldCost);
            }

        }

        private static readonly Logger Log = LogManager.Default.GetLogger("PuzzleStoreModelBuilder");

        private static void CreateButtonsParams(PuzzleStoreModel puzzleStoreModel) {
            var buttonsParams = new List<ButtonParams>();
            // One button per enum value, in ascending numeric order; the flag set in BuildModel is
            // not consulted here.
            foreach (PuzzleStorePurchaseTypeEnum purchaseType in Enum.GetValues(
                typeof(PuzzleStorePurchaseTypeEnum))) {
                var cost = GetCostForType(purchaseType, puzzleStoreModel.Offers);
                var oldCost = GetOldCostForType(purchaseType, puzzleStoreModel.Offers);
                var isCostAccessible = IsCostAccessible(cost, puzzleStoreModel);
                buttonsParams.Add(new ButtonParams((int) purchaseType,
                    GetButtonState(isCostAccessible), cost, oldCost));
            }

            puzzleStoreModel.ButtonsParams = buttonsParams;
        }

        private static double GetCostForType(PuzzleStorePurchaseTypeEnum type, List<OfferModel> offers) {
            var positionId = PuzzleStoreConfigConstants.GetPositionId(type);

            return GetCostByPositionId(offers, positionId);
        }

        private static double GetCostByPositionId(List<OfferModel> offers, int positionId) {
            var offer = offers.FirstOrDefault(o => o.PositionId == positionId);

            return offer?.Cost ?? 0;
        }

        /// <summary>
        /// Same type-to-position mapping as GetCostForType, but the price is read from the offer's
        /// PaymentOptions.OldCost.
        /// </summary>
        private static double GetOldCostForType(PuzzleStorePurchaseTypeEnum type, List<OfferModel> offers) {
            var positionId = PuzzleStoreConfigConstants.GetPositionId(type);

            return GetOldCostByPositionId(offers, positionId);
        }

        private static double GetOldCostByPositionId(List<OfferModel> offers, int positionId) {
            var offer = offers.FirstOrDefault(o => o.PositionId == positionId);

            // 0 when no offer matches or the offer has no payment options; a box mapped to
            // position 0 with no offer there gets 0 for both prices.
            return offer?.PaymentOptions?.OldCost ?? 0;
        }

        /// <summary>
        /// A balance of 200 Fun covers cost 200 but not 201; an unpriced box costs 0.
        /// </summary>
        private static bool IsCostAccessible(double cost, PuzzleStoreModel storeModel) {
            return storeModel.GetBalance(Payments.API.Model.CurrencyId.Fun) >= cost;
        }

        private static ButtonStateEnum GetButtonState(bool isCostAccessible) {
            return isCostAccessible ? ButtonStateEnum.Active : ButtonStateEnum.Inactive;
        }

        /// <summary>
        /// Returns null and logs an error for any other model type.
        /// </summary>
        private static PuzzleStoreModel CastToPuzzleStoreModel(IStoreModel storeModel) {
            var puzzle = storeModel as PuzzleStoreModel;

            if (!(storeModel is PuzzleStoreModel)) {
                Log.Error("Can not cast IStoreModel to PuzzleStoreModel");
            }

            return puzzle;
        }
    }

}
