// Stand-in for the framework's payment flow, its second-currency purchase with the page attribute given as a long
// (as payment page options carry it): the same purchase as IPaymentFlow.BuyWithSecondCurrencyInViewContext.
using System.Threading.Tasks;
using BRITEVEX.Payments.API.Model;
using SF.Common.UI;

namespace BRITEVEX.Payments.API.Contracts.Service
{
    public static class PaymentFlowPageAttributeExtensions
    {
        public static Task<SecondCurrencySpendingResultType> BuyWithSecondCurrencyInViewContext(this IPaymentFlow paymentFlow,
            IViewContext viewContext, long pageAttributeId, double cost, TransactionSourceType sourceType, CurrencyId currencyId) =>
            paymentFlow.BuyWithSecondCurrencyInViewContext(viewContext, (int)pageAttributeId, cost, sourceType, currencyId);

        /// <summary>The same purchase, as 094's extra picks ask it (withConfirmation, withResultPopup and waitForClosingWindow
        /// name the flow's popups, which the stand-in flow does not show).</summary>
        public static Task<SecondCurrencySpendingResultType> BuyWithSecondCurrencyInViewContext(this IPaymentFlow paymentFlow,
            IViewContext viewContext, long pageAttributeId, double cost, TransactionSourceType sourceType, CurrencyId currencyId,
            bool withConfirmation, bool withResultPopup, bool waitForClosingWindow) =>
            paymentFlow.BuyWithSecondCurrencyInViewContext(viewContext, (int)pageAttributeId, cost, sourceType, currencyId);

        /// <summary>The same purchase, as 125/CasinoGuard's booster asks it (allowFailure, ignoreAutoPurchase and
        /// showBalanceOnSuccess name the flow's popups, which the stand-in flow does not show); a cancelled token ends
        /// the wait.</summary>
        public static async Task<SecondCurrencySpendingResultType> BuyWithSecondCurrencyInViewContext(this IPaymentFlow paymentFlow,
            IViewContext viewContext, int pageAttributeId, double cost, TransactionSourceType sourceType, CurrencyId currencyId,
            bool allowFailure, bool ignoreAutoPurchase, bool showBalanceOnSuccess, System.Threading.CancellationToken token)
        {
            var result = await paymentFlow.BuyWithSecondCurrencyInViewContext(viewContext, pageAttributeId, cost, sourceType, currencyId);
            token.ThrowIfCancellationRequested();
            return result;
        }
    }
}
