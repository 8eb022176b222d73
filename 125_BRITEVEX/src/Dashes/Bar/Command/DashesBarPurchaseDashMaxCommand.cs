/*
 * Buys the dash max option through the payment flow's BuyWithSlotoBucks. It passes a local
 * function that creates the matching transaction from the option's fields. After the flow ends, it
 * shows a popup matching a failure or restriction status unless the token was cancelled, and it
 * returns the flow result either way.
 */
using BRITEVEX.Payments.API.Contracts.Service;
using BRITEVEX.Payments.API.Contracts.View;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Payments.API.Model.Result;
using System.Threading;
using System.Threading.Tasks;
using PaymentPageTemplate.API.Model;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.Dashes.Bar.Command
{
    public class DashesBarPurchaseDashMaxCommand
    {
        private readonly IPaymentFlow _paymentFlow;
        private readonly IPaymentSystem _paymentSystem;
        private readonly IPaymentPopups _paymentPopups;

        public DashesBarPurchaseDashMaxCommand(IPaymentFlow paymentFlow, IPaymentSystem paymentSystem,
            IPaymentPopups paymentPopups)
        {
            _paymentFlow = paymentFlow;
            _paymentSystem = paymentSystem;
            _paymentPopups = paymentPopups;
        }

        public async Task<PaymentFlowResult> Execute(IControllerBase controller, PaymentPageTemplateOptionModel option,
            CancellationToken token)
        {
            const TransactionSourceType sourceType = TransactionSourceType.DashesMaxPurchase;

            // A deferred local function: no transaction is created here, only when the payment
            // flow invokes it.
            Task<CreateTransactionResult> Transaction() => _paymentSystem.CreateTransaction(PaymentType.DashesMaxPurchase,
                option.MobileProductName,
                option.Cost,
                option.PaymentPageId,
                option.OptionId,
                option.PageAttributeId,
                sourceType);

            var result =
                await _paymentFlow.BuyWithSlotoBucks(controller, option.PageAttributeId,
                    PaymentType.DashesMaxPurchase, option.MobileProductName,
                    option.Cost, option.OptionalPrices, Transaction);

            // Cancellation is checked only after the flow completes, so it does not stop the
            // purchase. It only skips the popups.
            if (token.IsCancellationRequested)
                return result;

            // Statuses not listed, such as success, show nothing. Both failed statuses share one
            // popup. NotEnoughCash passes the payment along so the popup choice can depend on it.
            switch (result.Status)
            {
                case PaymentFlowStatus.RestrictedUser:
                    await _paymentPopups.ShowPaymentsRestrictedPopup(controller);
                    break;
                case PaymentFlowStatus.SlotobucksOrCashFailed:
                    await _paymentPopups.ShowPurchaseFailedPopup(controller);
                    break;
                case PaymentFlowStatus.PurchaseFailed:
                    await _paymentPopups.ShowPurchaseFailedPopup(controller);
                    break;
                case PaymentFlowStatus.NotEnoughCash:
                    await _paymentPopups.ChooseAndShowPurchaseFailedPopup(controller, result.Payment);
                    break;
            }

            return result;
        }
    }
}
