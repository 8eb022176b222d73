/*
 * Sends the Facebook connect call. Each Connect rebuilds the endpoint from the current settings
 * and session token, then hands it to the request conveyor, which gets the JSON body from the
 * connect request factory. The communicator is built once at construction from a configuration
 * key, while the endpoint in _registerRpc is replaced on every call.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using Newtonsoft.Json;
using BRITEVEX.Authentication.Facebook.Connect;
using BRITEVEX.Authentication.Facebook.Connect.Model.Dto;
using BRITEVEX.Authentication.Facebook.Settings;
using BRITEVEX.Authentication.Model;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Mobile.Authentication.Facebook.Connect.Model;

namespace BRITEVEX.Mobile.Authentication.Facebook.Connect
{
    public class FacebookConnectServiceApi : IFacebookConnectServiceApi
    {
        private readonly IServerCommunicator _communicator;
        private readonly IRequestConveyor _requestConveyor;
        private readonly IFacebookConnectRequestFactory _connectRequestFactory;
        private readonly ISessionTokenProvider _sessionTokenProvider;
        private readonly IFacebookAuthenticationSettings _authenticationSettings;
        /// <summary>
        /// Holds the endpoint of the most recent Connect call; it is overwritten each time rather
        /// than cached.
        /// </summary>
        private RpcAddress _registerRpc;

        public FacebookConnectServiceApi(
            IRequestConveyor requestConveyor,
            IFacebookConnectRequestFactory connectRequestFactory,
            ISessionTokenProvider sessionTokenProvider,
            IFacebookAuthenticationSettings authenticationSettings,
            IServerCommunicatorBuilder communicatorBuilder)
        {
            _requestConveyor = requestConveyor;
            _connectRequestFactory = connectRequestFactory;
            _sessionTokenProvider = sessionTokenProvider;
            _authenticationSettings = authenticationSettings;

            // Built once here; every endpoint created in Connect reuses this communicator.
            _communicator = communicatorBuilder.Build("stage_data:fb_registration_service_connect_path", ServerCommunicatorType.Dalc);
        }

        public Task<ApiResponse<ConnectResponse>> Connect()
        {
            // The session token is read on each call, so a token changed after construction is
            // still sent; the body built by the factory carries it as well.
            var headers = new Dictionary<string, string>()
            {
                { "sessionToken", _sessionTokenProvider.SessionToken }
            };

            // Example: with IsLimited true and ApplicationConfiguration "app", the path is
            // "app/openid"; with IsLimited false it becomes "app/accesstoken".
            var tokenType = _authenticationSettings.IsLimited ? "openid" : "accesstoken";
            _registerRpc = new RpcAddress(_communicator, $"{_authenticationSettings.ApplicationConfiguration}/{tokenType}", 
                RequestPlacement.Url, HttpMethod.Post, headers: headers);

            // Create is passed as a delegate, not called here, so the token values are read when
            // the conveyor builds the body, which JsonConvert serializes and sends as
            // application/json.
            return _requestConveyor.MakeRawRequest<ConnectResponse>(_registerRpc,
                _connectRequestFactory.Create,
                new RequestExecutionParams(),
                true,
                JsonConvert.SerializeObject,
                "application/json");
        }
    }
}
