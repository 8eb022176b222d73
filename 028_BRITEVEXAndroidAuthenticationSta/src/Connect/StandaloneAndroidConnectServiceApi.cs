/*
 * Sends the Android connect and force-link calls to the registration service. Connect and
 * ForceLink each pass a command name to ConnectImpl. ConnectImpl puts the current session token in
 * a query parameter and builds an address for secure/android/{command} with session and payload
 * attestation signatures enabled. It then hands the address and the register-request factory to
 * the request conveyor and returns the task without awaiting it.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using Newtonsoft.Json;
using BRITEVEX.Android.Authentication.Standalone.Registration.Model;
using BRITEVEX.Android.Authentication.Standalone.Registration.Model.Dto;
using BRITEVEX.Authentication.Model;
using BRITEVEX.Authentication.Standalone.Connect;
using BRITEVEX.Authentication.Standalone.Connect.Model.Dto;
using BRITEVEX.Authentication.Standalone.Registration.Model.Dto;
using BRITEVEX.Contracts.Api;

namespace BRITEVEX.Android.Authentication.Standalone.Connect
{
    public class StandaloneAndroidConnectServiceApi : IStandaloneConnectServiceApi
    {
        private readonly IServerCommunicatorBuilder _serverCommunicatorBuilder;
        private readonly IRequestConveyor _requestConveyor;
        private readonly ISessionTokenProvider _sessionTokenProvider;
        private readonly AndroidRegisterRequestFactory _registerRequestFactory;
        
        public StandaloneAndroidConnectServiceApi(
            IServerCommunicatorBuilder serverCommunicatorBuilder, 
            IRequestConveyor requestConveyor,
            ISessionTokenProvider sessionTokenProvider,
            AndroidRegisterRequestFactory registerRequestFactory)
        {
            _serverCommunicatorBuilder = serverCommunicatorBuilder;
            _requestConveyor = requestConveyor;
            _sessionTokenProvider = sessionTokenProvider;
            _registerRequestFactory = registerRequestFactory;
        }
        
        public Task<ApiResponse<ConnectResponse>> Connect()
        {
            return ConnectImpl("connect");
        }

        public Task<ApiResponse<ConnectResponse>> ForceLink()
        {
            return ConnectImpl("forceLink");
        }
        /// <summary>
        /// The command becomes the last path segment, so "forceLink" gives
        /// secure/android/forceLink, and the value is not checked.
        /// </summary>
        private Task<ApiResponse<ConnectResponse>> ConnectImpl(string command)
        {
            // The token is read again on every call, so a token refreshed between calls is picked
            // up, and it goes in the query string rather than the body.
            var queryParameters = new Dictionary<string, string>
            {
                ["sessionToken"] = _sessionTokenProvider.SessionToken,
            };

            // The communicator is built from this configuration key string, not from a host
            // supplied by the caller, and unlike registration a non-success status code is not
            // expected.
            var rpc = new RpcAddress(_serverCommunicatorBuilder.Build("stage_data:mobile_registration_service_path", 
                     ServerCommunicatorType.RegistrationService),
            MethodPath: $"secure/android/{command}",
            placement: RequestPlacement.Path,
            httpMethod: HttpMethod.Post,
            useSessionAttestationSignature: true,
            usePayloadAttestationSignature: true,
            useLongPollCommunicator: false,
            timeout: default,
            expectNonSuccessStatusCode: false,
            requestQueryParameters: queryParameters);

            // Create is passed as a method group, so the body is built when the conveyor invokes
            // it and not once here.
            return _requestConveyor.MakeRawRequest<ConnectResponse>(
                rpc,
                _registerRequestFactory.Create,
                new RequestExecutionParams(false, true),
                true,
                JsonConvert.SerializeObject,
                "application/json",
                false);
        }
    }
}
