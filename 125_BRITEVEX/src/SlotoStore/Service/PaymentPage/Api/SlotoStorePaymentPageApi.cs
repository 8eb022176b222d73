/*
 * Calls the payment-page endpoint through a JSON server communicator and returns the parsed pages
 * DTO. The constructor builds one RpcAddress, and GetPaymentPages reuses it for every call;
 * RequestFunction supplies the query fields only when the conveyor builds the request. The
 * execution strategy turns a recoverable exception into a fresh SlotoStorePaymentPagesDto whose
 * pages field is null, which the validator later rejects.
 */
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.JsonBased.Json;
using ApiCommunication.Network;
using Core.Http;
using Core.Utils;
using Monosyne.Ext;
using SF.Common.Dal.Model.UniformRequest;
using SF.Common.Di;
using SF.Common.Dto;
using SF.Common.Utils;
using BRITEVEX.Contracts.Api;
using BRITEVEX.SlotoStore.Service.PaymentPage.Dto;

namespace BRITEVEX.SlotoStore.Service.PaymentPage.Api
{ 
    [Inject(Lifetime.InstancePerLifetimeScope, typeof(ISlotoStorePaymentPageApi))]
    public class SlotoStorePaymentPageApi : ISlotoStorePaymentPageApi
    {
        public const string GetPaymentPagesRpcString = "getPaymentPages";

        private readonly IRequestConveyor _requestConveyor;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly RpcAddress _getPaymentPagesRpc;

        public SlotoStorePaymentPageApi(IRequestConveyor requestConveyor,
            IExecutionStrategies executionStrategies,
            IServerCommunicatorBuilder communicatorBuilder)
        {
            _requestConveyor = requestConveyor;
            _executionStrategies = executionStrategies;
            
            // The communicator is built once per instance from this settings string with the JSON
            // type, so every request from this scope shares it.
            var communicator = communicatorBuilder
                .Build("stage_data:payment_page_template_path", ServerCommunicatorType.Json);

            // Parameters travel in the query string of a GET to the getPaymentPages method.
            _getPaymentPagesRpc = new RpcAddress(
                communicator, 
                GetPaymentPagesRpcString, 
                RequestPlacement.Query, 
                HttpMethod.Get);
        }

        public Task<SlotoStorePaymentPagesDto> GetPaymentPages(int[] pageTypeIds, long[] pageIds)
        {
            // The request is passed as a lambda, so its fields are built when the conveyor sends
            // it; the content type is form-urlencoded.
            return Exec.AsyncBlock(() => _requestConveyor.MakeRequest<SlotoStorePaymentPagesDto>(_getPaymentPagesRpc,
                    () => RequestFunction(pageTypeIds, pageIds),
                    new RequestExecutionParams(false),
                    null,
                    "application/x-www-form-urlencoded"))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, new SlotoStorePaymentPagesDto()))
                .Build();
        }

        /// <summary>
        /// Null or empty arrays are left out entirely rather than sent as empty fields, so a call
        /// with only page ids sends only pageIds.
        /// </summary>
        private UniformRequest RequestFunction(int[] pageTypeIds, long[] pageIds)
        {
            var request = new UniformRequest();
            if (!pageTypeIds.IsNullOrEmpty())
            {
                request.WithField("pageTypeIds", pageTypeIds);
            }

            if (!pageIds.IsNullOrEmpty())
            {
                request.WithField("pageIds", pageIds);
            }

            return request;
        }
    }
}
