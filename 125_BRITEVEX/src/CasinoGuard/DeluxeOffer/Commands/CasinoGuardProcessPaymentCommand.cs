/*
 * Runs one purchase of a payment page option. While an overlay is shown on the parent controller's
 * view context, the payment flow buys the product and receives a callback that creates the
 * transaction. If the parent is still alive, a popup matching a failed status is then shown. The
 * returned bool is true only for a Success status with a non-null payment.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using PaymentPageTemplate.API.Model;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Payments.API.Contracts.Service;
using BRITEVEX.Payments.API.Contracts.View;
using BRITEVEX.Payments.API.Model;

namespace BRITEVEX.CasinoGuard.DeluxeOffer.Commands
{
    public class CasinoGuardProcessPaymentCommand
    {
        private readonly IPaymentSystem _paymentSystem;
        private readonly IPaymentFlow _paymentFlow;
        private readonly IPaymentPopups _paymentPopups;
        private readonly IOverlayFactory _overlayFactory;

        public CasinoGuardProcessPaymentCommand(IPaymentSystem paymentSystem, IPaymentFlow paymentFlow,
            IPaymentPopups paymentPopups, IOverlayFactory overlayFactory)
        {
            _paymentSystem = paymentSystem;
            _paymentFlow = paymentFlow;
            _paymentPopups = paymentPopups;
            _overlayFactory = overlayFactory;
        }

        public async Task<bool> Execute(PaymentPageTemplateOptionModel option, IControllerBase parentController)
        {
            // The overlay covers both the buy and the failure popup, and leaving the using block
            // removes it even when a step throws.
            using( _overlayFactory.Show(parentController.ViewContext) )
            {
                var paymentResult =
                    await _paymentFlow.Buy(Payments.API.Model.PaymentType.CasinoGuard, option.MobileProductName,
                        option.Cost,
                        () => _paymentSystem.CreateTransaction(Payments.API.Model.PaymentType.CasinoGuard,
                            option.MobileProductName,
                            option.Cost, option.PaymentPageId,
                            option.OptionId, option.PageAttributeId, Payments.API.Model.TransactionSourceType.CasinoGuard,
                            new KeyValuePair<string, string>[] { }), parentController.StopToken);
                // Popups are skipped when the parent has stopped or the flow returned null; the
                // return value below is still computed in both cases.
                if (parentController.IsAlive() && paymentResult != null)
                {
                    await HandlePayment(paymentResult.Status, paymentResult.Payment, parentController);
                }

                return paymentResult != null
                       && paymentResult.Status == PaymentFlowStatus.Success
                       && paymentResult.Payment != null;
            }
        }

        /// <summary>
        /// Maps a flow status to a popup task: AcceptFailed and Failure share the generic failed
        /// popup with an empty message, ValidationFailed picks its popup from the payment, and
        /// Success or any unlisted status returns a completed task with no popup.
        /// </summary>
        private Task HandlePayment(PaymentFlowStatus paymentResultStatus, InAppPurchases.IPayment<PaymentExtra> paymentResultPayment, IControllerBase parentController)
        {
            switch (paymentResultStatus)
            {
                case PaymentFlowStatus.PaymentRestricted:
                    return _paymentPopups.ShowPaymentsRestrictedPopup(parentController);
                case PaymentFlowStatus.AcceptFailed:
                case PaymentFlowStatus.Failure:
                    return _paymentPopups.ShowPurchaseFailedPopup(parentController, "");
                case PaymentFlowStatus.ValidationFailed:
                    return _paymentPopups.ChooseAndShowPurchaseFailedPopup(parentController, paymentResultPayment);
                default: return Task.CompletedTask;
            }
        }
    }
}
