/*
 * Sends the mobile connect call as a JSON POST to the registration host. The constructor builds
 * the REST communicator and RPC address once, so the host is fixed at construction time. Connect
 * then passes that address, the factory's Create method as the body supplier, and Newtonsoft
 * serialization to the request conveyor.
 */
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using ApiCommunication.Rest;
using Core.Http;
using Newtonsoft.Json;
using BRITEVEX.Authentication.Odnoklassniki.Connect;
using BRITEVEX.Authentication.Odnoklassniki.Connect.Model.Dto;
using BRITEVEX.Authentication.Odnoklassniki.Registration;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Mobile.Authentication.Odnoklassniki.Connect.Model;

namespace BRITEVEX.Mobile.Authentication.Odnoklassniki.Connect
{
    public class OdnoklassnikiConnectServiceApi : IOdnoklassnikiConnectServiceApi
    {
        private readonly IRequestConveyor _requestConveyor;
        private readonly IOdnoklassnikiConnectRequestFactory _connectRequestFactory;
        private readonly RpcAddress _registerRpc;

        public OdnoklassnikiConnectServiceApi(IServerCommunicatorBuilder communicatorBuilder, IRequestConveyor requestConveyor,
            IOdnoklassnikiConnectRequestFactory connectRequestFactory, IOdnoklassnikiRegistrationHostResolver hostResolver)
        {
            _requestConveyor = requestConveyor;
            _connectRequestFactory = connectRequestFactory;

            var communicator = communicatorBuilder.Build(hostResolver.Host, ServerCommunicatorType.Rest);
            // The address is marked to expect both non-success status codes and null data, while
            // the registration address marks only the first.
            _registerRpc = new RpcAddress(communicator, "connect/mobile", RequestPlacement.Body, HttpMethod.Post)
                .WithExpectNonSuccessStatusCode().WithExpectNullData();
        }

        public Task<ApiResponse<ConnectResponse>> Connect()
        {
            // _connectRequestFactory.Create is passed as a method group, not called here, so the
            // body is built only when the conveyor invokes it.
            return _requestConveyor.MakeRawRequest<ConnectResponse>(
                _registerRpc,
                _connectRequestFactory.Create,
                new RequestExecutionParams(false, true),
                true,
                JsonConvert.SerializeObject,
                "application/json",
                false);
        }
    }
}
