/*
 * Sends the OneConnect connect call: each Connect builds a REST POST address to
 * "oneconnect/connect/mobile" and passes it to the request conveyor with a body factory holding
 * the session token and the OneConnect client's token. Its service key is its own, not the one
 * OneConnectRegistrationServiceApi uses. Both tokens are read inside the lambda when the conveyor
 * builds the body, and the body is sent as JSON.
 */
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using ApiCommunication.Rest;
using Core.Http;
using Newtonsoft.Json;
using BRITEVEX.Authentication.Model;
using BRITEVEX.Authentication.OneConnect.Connect;
using BRITEVEX.Authentication.OneConnect.Connect.Model.Dto;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Mobile.Authentication.OneConnect.Connect.Model.Dto;

namespace BRITEVEX.Mobile.Authentication.OneConnect.Connect
{
    /// <summary>
    /// Links the player's OneConnect account (the token of the last OneConnect sign-in on the device) to the current
    /// session's account at the OneConnect registration connect service. The path is not in the tree: named to fit,
    /// like Odnoklassniki's.
    /// </summary>
    public class OneConnectConnectServiceApi : IOneConnectConnectServiceApi
    {
        /// <summary>
        /// Config key distinct from the registration call's "one_registration_service_path".
        /// </summary>
        private const string Host = "stage_data:one_registration_service_connect_path";

        private readonly IServerCommunicatorBuilder _communicatorBuilder;
        private readonly IRequestConveyor _requestConveyor;
        private readonly ISessionTokenProvider _sessionTokenProvider;
        /// <summary>
        /// global:: is needed because inside this namespace a bare OneConnect would resolve to
        /// BRITEVEX.Mobile.Authentication.OneConnect. Token is read for every body, so the token
        /// from a newer sign-in is the one sent.
        /// </summary>
        private readonly global::OneConnect.OneConnectClient _oneConnect;

        public OneConnectConnectServiceApi(IServerCommunicatorBuilder communicatorBuilder, IRequestConveyor requestConveyor,
            ISessionTokenProvider sessionTokenProvider, global::OneConnect.OneConnectClient oneConnect)
        {
            _communicatorBuilder = communicatorBuilder;
            _requestConveyor = requestConveyor;
            _sessionTokenProvider = sessionTokenProvider;
            _oneConnect = oneConnect;
        }

        public Task<ApiResponse<ConnectResponse>> Connect()
        {
            // Like the Mail.ru connect address, this one also expects null data.
            var rpc = new RpcAddress(_communicatorBuilder.Build(Host, ServerCommunicatorType.Rest), "oneconnect/connect/mobile", RequestPlacement.Body, HttpMethod.Post)
                .WithExpectNonSuccessStatusCode().WithExpectNullData();
            return _requestConveyor.MakeRawRequest<ConnectResponse>(
                rpc,
                () => new ConnectRequest { sessionToken = _sessionTokenProvider.SessionToken, token = _oneConnect.Token },
                new RequestExecutionParams(false, true),
                true,
                JsonConvert.SerializeObject,
                "application/json",
                false);
        }
    }
}
