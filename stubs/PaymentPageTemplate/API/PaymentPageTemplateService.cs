// Stand-in for the framework's payment page template service (PaymentPageTemplate.API.PaymentPageTemplateService): one
// per signed-in session. A page is read from the payment page template service (stage_data:payment_page_template_path),
// GET payment_pages/{kind} with the session's user_id and session_id, for each kind asked (none: none) in turn and then the
// fallback kind (unless NULL); the first page the server has is the answer (none: Empty,
// which its callers compare with). A page by its id is read
// at payment_pages/by_id/{id} (none: Empty).
using System;
using System.Linq;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Payments.API.Model;
using Core.Http;
using PaymentPageTemplate.API.Model;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;
using XLog;

namespace PaymentPageTemplate.API
{
    public class PaymentPageTemplateService : IPaymentPageTemplateService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(PaymentPageTemplateService));

        private readonly IRequestConveyor _requestConveyor;
        private readonly IGameSession _gameSession;

        public PaymentPageTemplateService(IRequestConveyor requestConveyor, IGameSession gameSession)
        {
            _requestConveyor = requestConveyor;
            _gameSession = gameSession;
        }

        public async Task<PaymentPageTemplateModel> GetPaymentPage(PaymentPageType[] pageTypes, PaymentPageType fallbackPageType = PaymentPageType.NULL)
        {
            var asked = pageTypes ?? new PaymentPageType[0];
            var kinds = fallbackPageType == PaymentPageType.NULL ? asked : asked.Concat(new[] { fallbackPageType });
            foreach (var kind in kinds.Where(k => k != PaymentPageType.NULL))
            {
                var page = await Read(kind);
                if (page != null)
                    return page;
            }
            return PaymentPageTemplateModel.Empty;
        }

        public async Task<PaymentPageTemplateModel> GetPaymentPageById(long paymentPageId) =>
            await Read($"payment_pages/by_id/{paymentPageId}") ?? PaymentPageTemplateModel.Empty;

        private Task<PaymentPageTemplateModel> Read(PaymentPageType kind) => Read($"payment_pages/{kind}");

        private async Task<PaymentPageTemplateModel> Read(string path)
        {
            try
            {
                return await _requestConveyor.MakeRequest<PaymentPageTemplateModel>(
                    new RpcAddress(ServerCommunicator.PaymentPageTemplate, path, RequestPlacement.Url, HttpMethod.Get),
                    () => new UniformRequest().WithUserIdUnderscore(_gameSession.UserId).WithSessionIdUnderscore(_gameSession.SessionId).Fields,
                    new RequestExecutionParams(false));
            }
            catch (Exception e)
            {
                Log.Info($"No payment page at {path}: {e.Message}");
                return null;
            }
        }
    }
}
