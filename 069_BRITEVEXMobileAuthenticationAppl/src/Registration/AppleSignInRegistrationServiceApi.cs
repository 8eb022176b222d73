/*
 * Sends the Apple sign-in registration call as a JSON POST. The constructor fixes the address
 * once, from the stage path and ApplicationConfiguration. Register sends the factory's body with a
 * custom serializer.
 */
using System;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using JetBrains.Annotations;
using Newtonsoft.Json;
using BRITEVEX.Authentication.AppleSignIn.Registration;
using BRITEVEX.Authentication.AppleSignIn.Registration.Model.Dto;
using BRITEVEX.Authentication.AppleSignIn.Settings;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Mobile.Authentication.AppleSignIn.Registration.Model;


namespace BRITEVEX.Mobile.Authentication.AppleSignIn.Registration
{
    public class AppleSignInRegistrationServiceApi : IAppleSignInRegistrationServiceApi
    {
        
        private readonly IRequestConveyor _requestConveyor;
        private readonly IAppleSignInRegisterRequestFactory _registerRequestFactory;
        private readonly RpcAddress _registerRpc;
        
        public AppleSignInRegistrationServiceApi(IRequestConveyor requestConveyor,
            IAppleSignInRegisterRequestFactory registerRequestFactory, IServerCommunicatorBuilder communicatorBuilder, IAppleSignInAuthenticationSettings authenticationSettings)
        {
            _requestConveyor = requestConveyor;
            _registerRequestFactory = registerRequestFactory;
            // Built once, so later changes to the settings are not seen by this instance.
            var serverCommunicator = communicatorBuilder.Build("stage_data:applesignin_registration_service_path", ServerCommunicatorType.Stateless);

            var registerRelativeUrl = $"registration/{authenticationSettings.ApplicationConfiguration}/identitytoken";
            // Unlike connect, no session-token header or bearer-token option is set here.
            _registerRpc = new RpcAddress(serverCommunicator, registerRelativeUrl, RequestPlacement.Body,
                    HttpMethod.Post)
                .WithExpectNonSuccessStatusCode();
        }
        
        public Task<ApiResponse<RegisterResponse>> Register()
        {
            // Indented JSON with every doubled backslash collapsed. For example, the value a\b is
            // written by Newtonsoft as "a\\b", then sent as "a\b".
            Func<object, string> serializer = obj => JsonConvert.SerializeObject(obj, Formatting.Indented).Replace(@"\\", @"\");
            return _requestConveyor.MakeRawRequest<RegisterResponse>(_registerRpc,
                _registerRequestFactory.Create, new RequestExecutionParams(), true, serializer);
        }
    }
}
