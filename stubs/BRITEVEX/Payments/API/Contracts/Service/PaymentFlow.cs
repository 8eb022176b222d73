// Stand-in for the framework's payment flow (BRITEVEX.Payments.API.Contracts.Service.PaymentFlow): one per signed-in
// session. A second-currency purchase is the transaction service's (stage_data:transaction_service_path): POST
// second_currency/buy with the session's user_id and session_id, the offer's page attribute, its cost, the currency
// and the source; the server's answer {"result":"OK"} (or another result's name) is the result, a failed call Failed.
// Nothing is bought here: only what the server answers. The flow's confirmation and result popups are not drawn.
using System;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Payments.API.Model;
using Core.Http;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;
using SF.Common.UI;
using XLog;

namespace BRITEVEX.Payments.API.Contracts.Service
{
    public class PaymentFlow : IPaymentFlow
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(PaymentFlow));

        private readonly IRequestConveyor _requestConveyor;
        private readonly IGameSession _gameSession;

        public PaymentFlow(IRequestConveyor requestConveyor, IGameSession gameSession)
        {
            _requestConveyor = requestConveyor;
            _gameSession = gameSession;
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
            int pageAttributeId, double cost, TransactionSourceType sourceType, CurrencyId currencyId, bool suppressPopup = false) =>
            BuyWithSecondCurrencyInViewContext(controller.ViewContext, pageAttributeId, cost, sourceType, currencyId);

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
