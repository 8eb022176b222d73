// Stand-in for the framework's payment system (BRITEVEX.Payments.API.Contracts.Service.PaymentSystem): one per signed-in
// session. A page is read from the payment page template service (stage_data:payment_page_template_path), GET
// payment_pages/{kind} with the session's user_id and session_id and the page's parameters; a transaction is opened at
// the transaction service (stage_data:transaction_service_path), POST transaction/create, with what is bought, its
// page, option and source. Only what the server answers comes back: no page (null) or a failed transaction otherwise.
using System;
using System.Collections.Generic;
using System.Threading;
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
    public class PaymentSystem : IPaymentSystem
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(PaymentSystem));

        private readonly IRequestConveyor _requestConveyor;
        private readonly IGameSession _gameSession;

        public PaymentSystem(IRequestConveyor requestConveyor, IGameSession gameSession)
        {
            _requestConveyor = requestConveyor;
            _gameSession = gameSession;
        }

        public Task<PaymentPage<T>> GetPaymentPage<T>(PaymentPageType pageType, KeyValuePair<string, string>[] parameters = null,
            CancellationToken cancellationToken = default) =>
            GetPage<PaymentPage<T>>($"payment_pages/{pageType}", parameters);

        /// <summary>A V3 page: GET payment_pages/v3/{kind}, as GetPaymentPage.</summary>
        public Task<QueryPaymentPageV3Response> GetPaymentPageV3(PaymentPageType pageType, KeyValuePair<string, string>[] parameters,
            CancellationToken cancellationToken) =>
            GetPage<QueryPaymentPageV3Response>($"payment_pages/v3/{pageType}", parameters);

        private async Task<TPage> GetPage<TPage>(string path, KeyValuePair<string, string>[] parameters) where TPage : class
        {
            try
            {
                return await _requestConveyor.MakeRequest<TPage>(
                    new RpcAddress(ServerCommunicator.PaymentPageTemplate, path, RequestPlacement.Url, HttpMethod.Get),
                    () =>
                    {
                        var request = new UniformRequest().WithUserIdUnderscore(_gameSession.UserId).WithSessionIdUnderscore(_gameSession.SessionId);
                        foreach (var parameter in parameters ?? new KeyValuePair<string, string>[0])
                            request.WithField(parameter.Key, parameter.Value);
                        return request.Fields;
                    },
                    new RequestExecutionParams(false));
            }
            catch (Exception e)
            {
                Log.Info($"No payment page {path}: {e.Message}");
                return null;
            }
        }

        public Task<PaymentPage<object>> GetPaymentPageForPiggy(CancellationToken cancellationToken = default, IViewContext viewContext = null) =>
            GetPaymentPage<object>(PaymentPageType.Piggy, null, cancellationToken);

        public Task<CreateTransactionResult> CreateTransactionForPiggy(string mobileProductName, double cost, int pageId, int optionId,
            int pageAttributeId, CancellationToken cancellationToken, TransactionSourceType sourceType) =>
            CreateTransaction(PaymentType.PayPiggy, mobileProductName, cost, pageId, optionId, pageAttributeId, sourceType);

        public async Task<CreateTransactionResult> CreateTransaction(PaymentType paymentType, string mobileProductName, double cost,
            int pageId, int optionId, long pageAttributeId, TransactionSourceType sourceType, KeyValuePair<string, string>[] parameters = null,
            string promoCode = null, string inAppId = "", string offerId = "")
        {
            try
            {
                return await _requestConveyor.MakeRequest<CreateTransactionResult>(
                    new RpcAddress(ServerCommunicator.TransactionService, "transaction/create", RequestPlacement.Body, HttpMethod.Post),
                    () =>
                    {
                        var request = new UniformRequest()
                            .WithUserIdUnderscore(_gameSession.UserId)
                            .WithSessionIdUnderscore(_gameSession.SessionId)
                            .WithField("payment_type", paymentType.ToString())
                            .WithField("mobile_product_name", mobileProductName)
                            .WithField("cost", cost)
                            .WithField("payment_page_id", pageId)
                            .WithField("option_id", optionId)
                            .WithField("page_attribute_id", pageAttributeId)
                            .WithField("source", sourceType.ToString())
                            .WithField("promo_code", promoCode ?? string.Empty)
                            .WithField("in_app_id", inAppId ?? string.Empty)
                            .WithField("offer_id", offerId ?? string.Empty);
                        foreach (var parameter in parameters ?? new KeyValuePair<string, string>[0])
                            request.WithField(parameter.Key, parameter.Value);
                        return request.Fields;
                    },
                    new RequestExecutionParams(false));
            }
            catch (Exception e)
            {
                Log.Warn($"No transaction for {mobileProductName} ({sourceType}): {e.Message}");
                return new CreateTransactionResult { Error = e.Message };
            }
        }
    }

    public class PaymentSystemModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<PaymentSystem>().As<IPaymentSystem>().InstancePerMatchingLifetimeScope("Authenticated");
        }
    }
}
