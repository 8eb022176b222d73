/*
 * Rebuilds the piggy payout from a recovered payment transaction and replays the break popup for
 * it through ReplayBreakPiggyBankCommand, passing the recorded cost. The payout model comes from
 * the bundles in a V3 transaction status when the main piggy bundle is present. Otherwise it comes
 * from the coins the purchase added.
 */
using System;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Payments.API.Model.TransactionStatus;
using BRITEVEX.PiggyBank.API.Command;
using BRITEVEX.PiggyBank.API.Model;
using SF.Common.Model;
using SF.Common.UI;

namespace BRITEVEX.PiggyBank.Command
{
    public class BreakPiggyFromRecoveryCommand : IBreakPiggyBankFromRecoveryCommand
    {
        private readonly ICommandFactory _commandFactory;

        public BreakPiggyFromRecoveryCommand(ICommandFactory commandFactory)
        {
            _commandFactory = commandFactory;
        }

        /// <summary>
        /// Declared async void, so callers cannot await the replay, and an exception thrown inside
        /// it is not returned to them.
        /// </summary>
        public async void Execute(IViewContext viewContext, PaymentRecoverInfo recoverInfo, System.Threading.CancellationToken cancellationToken)
        {
            var twoPiggiesModel = GetRecoveryPiggyModel(recoverInfo);

            await _commandFactory.Get<ReplayBreakPiggyBankCommand>().Execute(viewContext, twoPiggiesModel, recoverInfo.Status.Cost, cancellationToken);
        }

        /// <summary>
        /// Each piggy model gets the same value for Balance and PromotionBalance. For example, a
        /// status with main bundle quantity 500 and pinata quantity 200 yields Main 500 and Pinata
        /// 200.
        /// </summary>
        private static TwoPiggiesModel GetRecoveryPiggyModel(PaymentRecoverInfo recoverInfo)
        {
            var piggyModel = new TwoPiggiesModel();
            var statusModel = recoverInfo.Status as ITransactionStatusModelV3;
            var pinataBundleId = (SkuId)118L;
            var piggyBundleId = (SkuId)42L; //default piggy bundle

            // If the status is not ITransactionStatusModelV3, or it lacks the main piggy bundle,
            // the else branch is taken and the pinata bundle is never looked at.
            if (statusModel != null && statusModel.IsBundlePresent(piggyBundleId))
            {
                var piggyQuantity = statusModel.GetBundleInfo(piggyBundleId).quantity;

                piggyModel.SetModel(PiggyType.Main, new PiggyBankModel
                {
                    Balance = piggyQuantity,
                    PromotionBalance = piggyQuantity
                });
                // The pinata model is set only when the main bundle is also present; otherwise the
                // returned model has no Pinata entry.
                if (statusModel.IsBundlePresent(pinataBundleId))
                {
                    var pinataQuantity = statusModel.GetBundleInfo(pinataBundleId).quantity;

                    piggyModel.SetModel(PiggyType.Pinata, new PiggyBankModel
                    {
                        Balance = pinataQuantity,
                        PromotionBalance = pinataQuantity
                    });
                }
            }
            else
            {
                // This fallback reads coinsAdded from the purchase-specific info and fills only
                // the Main piggy.
                var coinsAmount = recoverInfo.Status.PurchaseSpecificInfo.coinsAdded;

                piggyModel.SetModel(PiggyType.Main, new PiggyBankModel
                {
                    Balance = coinsAmount,
                    PromotionBalance = coinsAmount
                });
            }
            return piggyModel;
        }
    }
}
