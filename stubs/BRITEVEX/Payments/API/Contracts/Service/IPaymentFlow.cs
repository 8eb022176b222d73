// Stand-in for the framework's payment flow contract (BRITEVEX.Payments.API.Contracts.Service.IPaymentFlow): buying an
// offer of a payment page with the second currency, from a view context (where the flow's own popups would show);
// buying a store product with real money over a transaction the caller opens.
using System;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Payments.API.Model;
using SF.Common.UI;
using BRITEVEX.Payments.API.Model.Result;

namespace BRITEVEX.Payments.API.Contracts.Service
{
    public interface IPaymentFlow
    {
        Task<SecondCurrencySpendingResultType> BuyWithSecondCurrencyInViewContext(IViewContext viewContext, int pageAttributeId,
            double cost, TransactionSourceType sourceType, int currencyId, bool withConfirmation = false, bool withResultPopup = false,
            bool waitForClosingWindow = false, bool shouldRestartGame = false);

        /// <summary>The same, the currency given by its id.</summary>
        Task<SecondCurrencySpendingResultType> BuyWithSecondCurrencyInViewContext(IViewContext viewContext, int pageAttributeId,
            double cost, TransactionSourceType sourceType, CurrencyId currencyId, bool withConfirmation = false, bool withResultPopup = false,
            bool waitForClosingWindow = false, bool shouldRestartGame = false);

        /// <summary>The same, in the controller's view context (suppressPopup: without the flow's popups).</summary>
        Task<SecondCurrencySpendingResultType> BuyWithSecondCurrency(SF.Common.Controllers.Infra.IControllerBase controller,
            int pageAttributeId, double price, TransactionSourceType sourceType, CurrencyId currency, bool suppressPopup = false);

        /// <summary>Buys the store product: opens the transaction, buys in the device's store, has the server verify it.</summary>
        Task<PaymentFlowResult> Buy(PaymentType paymentType, string mobileProductName, double cost,
            Func<Task<CreateTransactionResult>> createTransaction, CancellationToken cancellationToken);

        /// <summary>
        /// Buys the store product, offering first to pay its price in SlotoBucks where the option has one: the player's
        /// choice is asked on the bus ("BRITEVEX.Payments"/"TryToPurchaseForOptionalCurrency") in the controller's view
        /// context; declined, the product is bought with real money as Buy does; cancelled, nothing is bought.
        /// </summary>
        Task<PaymentFlowResult> BuyWithSlotoBucks(SF.Common.Controllers.Infra.IControllerBase controller, long pageAttributeId,
            PaymentType paymentType, string mobileProductName, double cost,
            System.Collections.Generic.IDictionary<CurrencyId, PaymentPageTemplate.API.Model.OptionalPrice> optionalPrices,
            Func<Task<CreateTransactionResult>> createTransaction);

        /// <summary>The same, with the flow's confirmation and result popups asked for, until the token cancels it.</summary>
        Task<SecondCurrencySpendingResultType> BuyWithSecondCurrency(SF.Common.Controllers.Infra.IControllerBase controller,
            long pageAttributeId, double cost, TransactionSourceType sourceType, CurrencyId currencyId, bool withConfirmation,
            bool withResultPopup, bool waitForClosingWindow, System.Threading.CancellationToken cancellationToken);
    }
}
