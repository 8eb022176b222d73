// Stand-in for the framework's payment system (BRITEVEX.Payments.API.Contracts.Service.PaymentSystem): one per signed-in
// session. A V3 payment page is read from the payment page service (stage_data:payment_page_template_path), GET
// payment_pages/v3/{kind} with the session's user_id and session_id and the caller's parameters; a page the server
// does not have (or a failed call) gives null.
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

        public async Task<QueryPaymentPageV3Response> GetPaymentPageV3(PaymentPageType pageType, KeyValuePair<string, string>[] parameters,
            CancellationToken cancellationToken)
        {
            var path = $"payment_pages/v3/{pageType}";
            try
            {
                return await _requestConveyor.MakeRequest<QueryPaymentPageV3Response>(
                    new RpcAddress(ServerCommunicator.PaymentPageTemplate, path, RequestPlacement.Url, HttpMethod.Get),
                    () =>
                    {
                        var fields = new UniformRequest().WithUserIdUnderscore(_gameSession.UserId).WithSessionIdUnderscore(_gameSession.SessionId).Fields;
                        foreach (var parameter in parameters ?? new KeyValuePair<string, string>[0])
                            fields[parameter.Key] = parameter.Value;
                        return fields;
                    },
                    new RequestExecutionParams(false));
            }
            catch (Exception e)
            {
                Log.Info($"No payment page at {path}: {e.Message}");
                return null;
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
