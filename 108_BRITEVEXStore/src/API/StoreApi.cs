/*
 * Sends the payment-page reset request to the store service over a server communicator that the
 * constructor builds once, routing each call through the request conveyor.
 */
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Store.API;
using SF.Common.Dal.Model.UniformRequest;
using System.Threading.Tasks;

namespace BRITEVEX.Store.API
{
    public class StoreApi : IStoreApi
    {
        private readonly IRequestConveyor _requestConveyor;
        private readonly ApiCommunication.API.Infra.Communicators.IServerCommunicator _serverCommunicator;

        public StoreApi(IRequestConveyor requestConveyor, IServerCommunicatorBuilder communicatorBuilder)
        {
            _requestConveyor = requestConveyor;

            _serverCommunicator = communicatorBuilder.Build("stage_data:store_service_path", ServerCommunicatorType.FileServer);
        }

        public async Task ResetPaymentPage(int pageTypeId)
        {
            // The page type goes into the URL path, so id 7 requests reset/7 with GET, and no
            // response data is expected.
            var rpcAddress = new RpcAddress(_serverCommunicator, $"reset/{pageTypeId}", RequestPlacement.Url, HttpMethod.Get)
                .WithExpectNullData();

            await _requestConveyor.MakeRequest<object>(rpcAddress, Request, new RequestExecutionParams(true), null);
        }

        /// <summary>
        /// Supplies the request body as the fields of an empty uniform request.
        /// </summary>
        private object Request()
        {
            return new UniformRequest().Fields;
        }
    }
}
