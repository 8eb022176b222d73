// Stand-in for the framework's payment flow (BRITEVEX.Payments.API.Contracts.Service.PaymentFlow): one per signed-in
// session. A second-currency purchase is the transaction service's (stage_data:transaction_service_path): POST
// second_currency/buy with the session's user_id and session_id, the offer's page attribute, its cost, the currency
// and the source; the server's answer {"result":"OK"} (or another result's name) is the result, a failed call Failed.
// A real-money purchase opens its transaction (the caller's), buys the product in the device's store and sends the bought
// product with the transaction to the transaction service, POST purchase/verify, which verifies and grants it and answers
// the player's new balance; only then is it fulfilled in the store. A transaction not opened is Failed, with its payment
// (nothing bought, not verified), as the flow's callers read it. The player cancelling the store's dialog is
// Cancelled, and nothing is granted.
// Nothing is bought here: only what the server answers. The flow's confirmation and result popups are not drawn.
using System;
using System.Threading;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Payments.API.Model;
using Core.Http;
using EventBus;
using EventBus.Extensions;
using InAppPurchases;
using InAppPurchases.GooglePlay;
using Newtonsoft.Json;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;
using SF.Common.UI;
using XLog;
using BRITEVEX.Payments.API.Model.Result;

namespace BRITEVEX.Payments.API.Contracts.Service
{
    public class PaymentFlow : IPaymentFlow
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(PaymentFlow));

        private readonly IRequestConveyor _requestConveyor;
        private readonly IGameSession _gameSession;
        private readonly IPurchaseService<GooglePlayPurchase, object> _store;
        private readonly IBalanceProvider _balanceProvider;

        private readonly IEventBusPublisher _eventBusPublisher;

        public PaymentFlow(IRequestConveyor requestConveyor, IGameSession gameSession, IPurchaseService<GooglePlayPurchase, object> store,
            IBalanceProvider balanceProvider, IEventBusPublisher eventBusPublisher)
        {
            _eventBusPublisher = eventBusPublisher;
            _requestConveyor = requestConveyor;
            _gameSession = gameSession;
            _store = store;
            _balanceProvider = balanceProvider;
        }

        public async Task<PaymentFlowResult> Buy(PaymentType paymentType, string mobileProductName, double cost,
            Func<Task<CreateTransactionResult>> createTransaction, CancellationToken cancellationToken)
        {
            if (string.IsNullOrEmpty(mobileProductName) || !await _store.Initialize())
                return new PaymentFlowResult(PaymentFlowStatus.Failed);

            var transaction = await createTransaction();
            if (transaction == null || !transaction.IsSuccess)
                return new PaymentFlowResult(PaymentFlowStatus.Failed, new Payment(transaction?.TransactionId, new PaymentExtra(), null,
                    VerifyStatus.NotVerified)) { CreateTransactionResult = transaction };

            var purchase = await _store.Purchase(mobileProductName, null);
            switch (purchase.Status)
            {
                case PurchaseStatus.Purchased:
                    break;
                case PurchaseStatus.Canceled:
                    return new PaymentFlowResult(PaymentFlowStatus.Cancelled) { CreateTransactionResult = transaction };
                default:
                    return new PaymentFlowResult(purchase.Error == PurchaseError.Pending ? PaymentFlowStatus.Pending : PaymentFlowStatus.PurchaseFailed)
                        { CreateTransactionResult = transaction };
            }

            TransactionStatusResponse answer = null;
            try
            {
                answer = await _requestConveyor.MakeRequest<TransactionStatusResponse>(
                    new RpcAddress(ServerCommunicator.TransactionService, "purchase/verify", RequestPlacement.Body, HttpMethod.Post),
                    () => new UniformRequest()
                        .WithUserIdUnderscore(_gameSession.UserId)
                        .WithSessionIdUnderscore(_gameSession.SessionId)
                        .WithField("transaction_id", transaction.TransactionId)
                        .WithField("payment_type", paymentType.ToString())
                        .WithField("cost", cost)
                        .WithField("purchase", JsonConvert.SerializeObject(purchase.GetValues()))
                        .Fields,
                    new RequestExecutionParams(false));
            }
            catch (Exception e)
            {
                Log.Warn($"Purchase of {mobileProductName} was not verified: {e.Message}");
            }

            var extra = new PaymentExtra { TransactionStatusResponse = answer, TransactionId = transaction.TransactionId };
            if (answer?.result != "OK")
            {
                var verifyStatus = answer == null ? VerifyStatus.NotVerified : VerifyStatus.Failed;
                return new PaymentFlowResult(PaymentFlowStatus.PurchaseOrVerifyFailed,
                    new Payment(transaction.TransactionId, extra, purchase, verifyStatus)) { CreateTransactionResult = transaction };
            }

            await _store.Fulfill(purchase, false);
            if (answer.balance.HasValue)
                _balanceProvider.Balance.SetRealBalance(answer.balance.Value);
            return new PaymentFlowResult(PaymentFlowStatus.Success,
                new Payment(transaction.TransactionId, extra, purchase, VerifyStatus.Verified)) { CreateTransactionResult = transaction };
        }

        public async Task<PaymentFlowResult> BuyWithSlotoBucks(SF.Common.Controllers.Infra.IControllerBase controller, long pageAttributeId,
            PaymentType paymentType, string mobileProductName, double cost,
            System.Collections.Generic.IDictionary<CurrencyId, PaymentPageTemplate.API.Model.OptionalPrice> optionalPrices,
            Func<Task<CreateTransactionResult>> createTransaction)
        {
            if (optionalPrices != null && optionalPrices.TryGetValue(CurrencyId.SlotoBucks, out var slotoBucksPrice))
            {
                var choice = await _eventBusPublisher.PublishRequestSafe<BRITEVEX.SlotoBucks.Contracts.PurchaseForOptionalCurrencyResult>(
                    "BRITEVEX.Payments", "TryToPurchaseForOptionalCurrency",
                    new BRITEVEX.SlotoBucks.Contracts.PurchaseForOptionalCurrencyDto
                    {
                        currencyId = (int)CurrencyId.SlotoBucks, cost = slotoBucksPrice.Cost, viewContextId = controller.ViewContext.Id
                    },
                    controller.StopToken);
                if (choice != null && choice.Cancelled)
                    return new PaymentFlowResult(PaymentFlowStatus.Cancelled);
                if (choice != null && choice.Accepted)
                {
                    var spent = await BuyWithSecondCurrencyInViewContext(controller.ViewContext, (int)pageAttributeId, slotoBucksPrice.Cost,
                        default(TransactionSourceType), CurrencyId.SlotoBucks);
                    return new PaymentFlowResult(spent == SecondCurrencySpendingResultType.OK || spent == SecondCurrencySpendingResultType.Success
                        ? PaymentFlowStatus.Success
                        : PaymentFlowStatus.Failed);
                }
            }

            return await Buy(paymentType, mobileProductName, cost, createTransaction, controller.StopToken);
        }

        public Task<SecondCurrencySpendingResultType> BuyWithSecondCurrencyInViewContext(IViewContext viewContext, int pageAttributeId,
            double cost, TransactionSourceType sourceType, CurrencyId currencyId, bool withConfirmation = false, bool withResultPopup = false,
            bool waitForClosingWindow = false, bool shouldRestartGame = false) =>
            BuyWithSecondCurrencyInViewContext(viewContext, pageAttributeId, cost, sourceType, (int)currencyId, withConfirmation,
                withResultPopup, waitForClosingWindow, shouldRestartGame);

        public async Task<SecondCurrencySpendingResultType> BuyWithSecondCurrencyInViewContext(IViewContext viewContext, int pageAttributeId,
            double cost, TransactionSourceType sourceType, int currencyId, bool withConfirmation = false, bool withResultPopup = false,
            bool waitForClosingWindow = false, bool shouldRestartGame = false)
        {
            try
            {
                var answer = await _requestConveyor.MakeRequest<BuyAnswer>(
                    new RpcAddress(ServerCommunicator.TransactionService, "second_currency/buy", RequestPlacement.Body, HttpMethod.Post),
                    () => new UniformRequest()
                        .WithUserIdUnderscore(_gameSession.UserId)
                        .WithSessionIdUnderscore(_gameSession.SessionId)
                        .WithField("page_attribute_id", pageAttributeId)
                        .WithField("cost", cost)
                        .WithField("currency_id", currencyId)
                        .WithField("source", sourceType.ToString())
                        .Fields,
                    new RequestExecutionParams(false));
                return Enum.TryParse(answer?.result, out SecondCurrencySpendingResultType result) ? result : SecondCurrencySpendingResultType.Failed;
            }
            catch (Exception e)
            {
                Log.Warn($"Second currency purchase of {pageAttributeId} failed: {e.Message}");
                return SecondCurrencySpendingResultType.Failed;
            }
        }

        public Task<SecondCurrencySpendingResultType> BuyWithSecondCurrency(SF.Common.Controllers.Infra.IControllerBase controller,
            int pageAttributeId, double price, TransactionSourceType sourceType, CurrencyId currency, bool suppressPopup = false) =>
            BuyWithSecondCurrencyInViewContext(controller.ViewContext, pageAttributeId, price, sourceType, currency);

        public async Task<SecondCurrencySpendingResultType> BuyWithSecondCurrency(SF.Common.Controllers.Infra.IControllerBase controller,
            long pageAttributeId, double cost, TransactionSourceType sourceType, CurrencyId currencyId, bool withConfirmation,
            bool withResultPopup, bool waitForClosingWindow, System.Threading.CancellationToken cancellationToken)
        {
            var result = await BuyWithSecondCurrencyInViewContext(controller.ViewContext, (int)pageAttributeId, cost, sourceType, currencyId,
                withConfirmation, withResultPopup, waitForClosingWindow);
            return cancellationToken.IsCancellationRequested ? SecondCurrencySpendingResultType.Failed : result;
        }

        private class BuyAnswer
        {
            public string result;
        }
    }

    public class PaymentFlowModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<PaymentFlow>().As<IPaymentFlow>().InstancePerMatchingLifetimeScope("Authenticated");
        }
    }
}
