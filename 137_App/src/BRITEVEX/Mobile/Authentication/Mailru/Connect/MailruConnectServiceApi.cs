/*
 * Sends the Mail.ru connect call: each Connect builds a REST POST address to
 * "mailru/connect/mobile" on the communicator for the mobile registration service key, then hands
 * it to the unwired request conveyor with a body factory. The factory reads the session token and
 * the device's Mail.ru access token and vid only when the conveyor invokes it, so the values sent
 * are the ones current at send time, not at construction. The body goes out as JSON through
 * Newtonsoft's SerializeObject.
 */
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using ApiCommunication.Rest;
using Core.Http;
using Newtonsoft.Json;
using BRITEVEX.Authentication.Mailru.Connect;
using BRITEVEX.Authentication.Mailru.Connect.Model.Dto;
using BRITEVEX.Authentication.Model;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Mobile.Authentication.Mailru.Connect.Model.Dto;
using BRITEVEX.Mobile.Authentication.Mailru.Model;

namespace BRITEVEX.Mobile.Authentication.Mailru.Connect
{
    /// <summary>
    /// Links the player's Mail.ru account (the token and vid the device holds) to the current session's account at the
    /// mobile registration service. The path is not in the tree: named to fit, like Odnoklassniki's.
    /// </summary>
    public class MailruConnectServiceApi : IMailruConnectServiceApi
    {
        /// <summary>
        /// Config key shared with MailruRegistrationServiceApi; both calls use the same service key
        /// and differ only in their paths.
        /// </summary>
        private const string Host = "stage_data:mobile_registration_service_path";

        private readonly IServerCommunicatorBuilder _communicatorBuilder;
        private readonly IRequestConveyor _requestConveyor;
        /// <summary>
        /// Supplies the token of the session whose account the Mail.ru account is linked to.
        /// </summary>
        private readonly ISessionTokenProvider _sessionTokenProvider;
        /// <summary>
        /// Source of the access token and vid, read again for every body that is built.
        /// </summary>
        private readonly IMailruAuthenticationMobileDataProvider _authenticationMobileDataProvider;

        public MailruConnectServiceApi(IServerCommunicatorBuilder communicatorBuilder, IRequestConveyor requestConveyor,
            ISessionTokenProvider sessionTokenProvider, IMailruAuthenticationMobileDataProvider authenticationMobileDataProvider)
        {
            _communicatorBuilder = communicatorBuilder;
            _requestConveyor = requestConveyor;
            _sessionTokenProvider = sessionTokenProvider;
            _authenticationMobileDataProvider = authenticationMobileDataProvider;
        }

        public Task<ApiResponse<ConnectResponse>> Connect()
        {
            // Unlike the registration address, this one also chains WithExpectNullData.
            var rpc = new RpcAddress(_communicatorBuilder.Build(Host, ServerCommunicatorType.Rest), "mailru/connect/mobile", RequestPlacement.Body, HttpMethod.Post)
                .WithExpectNonSuccessStatusCode().WithExpectNullData();
            return _requestConveyor.MakeRawRequest<ConnectResponse>(
                rpc,
                () => new ConnectRequest
                {
                    sessionToken = _sessionTokenProvider.SessionToken,
                    accessToken = _authenticationMobileDataProvider.AccessToken,
                    vid = _authenticationMobileDataProvider.Vid
                },
                new RequestExecutionParams(false, true),
                true,
                JsonConvert.SerializeObject,
                "application/json",
                false);
        }
    }
}
