// Stand-in for the payment page library's purchase (PaymentPageTemplate.Command.PaymentPageTemplatePurchaseCommand): a
// payment page option bought in the device's store (its mobile product, under the loading overlay); a bought product
// is sent with the option to the transaction service (stage_data:transaction_service_path), POST purchase/verify, which
// verifies and grants it and answers the player's new balance; only then is it fulfilled in the store. The player
// cancelling the store's dialog is Cancelled, and nothing is granted.
using System;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Payments.API.Model;
using Core.Http;
using InAppPurchases;
using InAppPurchases.GooglePlay;
using Newtonsoft.Json;
using PaymentPageTemplate.API.Model;
using SF.Common.Controllers.Infra;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;
using SF.Common.View;
using XLog;
using BRITEVEX.Payments.API.Model.Result;

namespace PaymentPageTemplate.Command
{
    /// <summary>
    /// Each step's failure ends the flow with its own status and leaves the later steps undone: an
    /// option with no mobile product returns Failed before the overlay appears, and so does a store
    /// that fails to initialize; a store error returns Pending only when the store reports the
    /// purchase as pending, and Failed otherwise; a verify call that throws or answers anything but
    /// OK returns PurchaseOrVerifyFailed without fulfilling; a success carries the store's order id
    /// and the server's answer.
    /// </summary>
    public class PaymentPageTemplatePurchaseCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(PaymentPageTemplatePurchaseCommand));

        private readonly IPurchaseService<GooglePlayPurchase, object> _store;
        private readonly IRequestConveyor _requestConveyor;
        private readonly IGameSession _gameSession;
        private readonly IBalanceProvider _balanceProvider;

        public PaymentPageTemplatePurchaseCommand(IPurchaseService<GooglePlayPurchase, object> store, IRequestConveyor requestConveyor,
            IGameSession gameSession, IBalanceProvider balanceProvider)
        {
            _store = store;
            _requestConveyor = requestConveyor;
            _gameSession = gameSession;
            _balanceProvider = balanceProvider;
        }

        public async Task<PaymentFlowResult> Execute(ControllerBase controller, IOverlayFactory overlayFactory, PaymentPageTemplateOptionModel option,
            TransactionSourceType sourceType, string inAppId)
        {
            if (string.IsNullOrEmpty(option?.MobileProductName))
                return new PaymentFlowResult(PaymentFlowStatus.Failed);

            using (overlayFactory.Show(controller.ViewContext))
            {
                if (!await _store.Initialize())
                    return new PaymentFlowResult(PaymentFlowStatus.Failed);

                var purchase = await _store.Purchase(option.MobileProductName, null);
                switch (purchase.Status)
                {
                    case PurchaseStatus.Purchased:
                        break;
                    case PurchaseStatus.Canceled:
                        return new PaymentFlowResult(PaymentFlowStatus.Cancelled);
                    default:
                        return new PaymentFlowResult(purchase.Error == PurchaseError.Pending ? PaymentFlowStatus.Pending : PaymentFlowStatus.Failed);
                }

                TransactionStatusResponse answer;
                try
                {
                    answer = await _requestConveyor.MakeRequest<TransactionStatusResponse>(
                        new RpcAddress(ServerCommunicator.TransactionService, "purchase/verify", RequestPlacement.Body, HttpMethod.Post),
                        () => new UniformRequest()
                            .WithUserIdUnderscore(_gameSession.UserId)
                            .WithSessionIdUnderscore(_gameSession.SessionId)
                            .WithField("page_attribute_id", option.PageAttributeId)
                            .WithField("payment_page_id", option.PaymentPageId)
                            .WithField("option_id", option.OptionId)
                            .WithField("source", sourceType.ToString())
                            .WithField("in_app_id", inAppId ?? string.Empty)
                            .WithField("purchase", JsonConvert.SerializeObject(purchase.GetValues()))
                            .Fields,
                        new RequestExecutionParams(false));
                }
                catch (Exception e)
                {
                    Log.Warn($"Purchase of option {option.OptionId} ({sourceType}) was not verified: {e.Message}");
                    return new PaymentFlowResult(PaymentFlowStatus.PurchaseOrVerifyFailed);
                }

                if (answer?.result != "OK")
                    return new PaymentFlowResult(PaymentFlowStatus.PurchaseOrVerifyFailed);

                await _store.Fulfill(purchase, false);
                if (answer.balance.HasValue)
                    _balanceProvider.Balance.SetRealBalance(answer.balance.Value);
                return new PaymentFlowResult(PaymentFlowStatus.Success,
                    new Payment(purchase.OrderId, new PaymentExtra { TransactionStatusResponse = answer }));
            }
        }
    }
}
