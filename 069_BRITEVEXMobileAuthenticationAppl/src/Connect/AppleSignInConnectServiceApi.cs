/*
 * Sends the Apple sign-in connect call as a JSON POST to the registration service path. Connect
 * builds the address on each call, adding the current session token as a "sessionToken" header and
 * asking for a bearer token. The request factory's Create is handed to the conveyor as a delegate
 * rather than called here, so the body is built by the conveyor. Newtonsoft's default serializer
 * writes the body.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using JetBrains.Annotations;
using Newtonsoft.Json;
using BRITEVEX.Authentication.AppleSignIn.Connect;
using BRITEVEX.Authentication.AppleSignIn.Connect.Model.Dto;
using BRITEVEX.Authentication.AppleSignIn.Settings;
using BRITEVEX.Authentication.Model;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Mobile.Authentication.AppleSignIn.Connect.Model;
using BRITEVEX.Mobile.Authentication.AppleSignIn.Model;

namespace BRITEVEX.Mobile.Authentication.AppleSignIn.Connect
{
    [UsedImplicitly(ImplicitUseKindFlags.InstantiatedWithFixedConstructorSignature)]
    public class AppleSignInConnectServiceApi : IAppleSignInConnectServiceApi
    {
        
        private readonly IRequestConveyor _requestConveyor;
        private readonly IAppleSignInConnectRequestFactory _connectRequestFactory;
        private readonly ISessionTokenProvider _sessionTokenProvider;
        private readonly IServerCommunicatorBuilder _serverCommunicatorBuilder;
        private readonly IAppleSignInAuthenticationSettings _authenticationSettings;

        public AppleSignInConnectServiceApi(IRequestConveyor requestConveyor, 
            IAppleSignInConnectRequestFactory connectRequestFactory, ISessionTokenProvider sessionTokenProvider, IServerCommunicatorBuilder communicatorBuilder, IAppleSignInAuthenticationSettings authenticationSettings)
        {
            _requestConveyor = requestConveyor;
            _connectRequestFactory = connectRequestFactory;
            _sessionTokenProvider = sessionTokenProvider;
            _serverCommunicatorBuilder = communicatorBuilder;
            _authenticationSettings = authenticationSettings;
        }

        /// <summary>
        /// The session token and ApplicationConfiguration are read on every call, not cached. With
        /// ApplicationConfiguration "x", the relative URL is "connect/x/identitytoken". The same
        /// session token is sent both as a header and in the body from the factory.
        /// </summary>
        public Task<ApiResponse<ConnectResponse>> Connect()
        {
            var headers = new Dictionary<string, string> { { "sessionToken", _sessionTokenProvider.SessionToken } };
            var rpc = new RpcAddress(_serverCommunicatorBuilder.Build("stage_data:applesignin_registration_service_path", ServerCommunicatorType.Stateless), $"connect/{_authenticationSettings.ApplicationConfiguration}/identitytoken",
                RequestPlacement.Body, HttpMethod.Post, responseCheckScheme: true, withBearerToken: true, expectAnyNonSuccessStatusCode: false, headers: headers);
            return _requestConveyor.MakeRawRequest<ConnectResponse>(rpc, _connectRequestFactory.Create,
                new RequestExecutionParams(), true, JsonConvert.SerializeObject);
        }
    }
}
