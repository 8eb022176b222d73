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
    }
}
