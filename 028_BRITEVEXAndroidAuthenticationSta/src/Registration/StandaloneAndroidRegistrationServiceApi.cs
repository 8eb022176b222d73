/*
 * Registers an Android device with the registration service at a host chosen by the caller.
 * Register builds one request through the factory and replaces its client type name with the
 * argument. It then sends the request through the request conveyor to register/android, at the
 * address that CreateRpc builds.
 */
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using Newtonsoft.Json;
using BRITEVEX.Android.Authentication.Standalone.Registration.Model;
using BRITEVEX.Android.Authentication.Standalone.Registration.Model.Dto;
using BRITEVEX.Authentication.Standalone.Registration;
using BRITEVEX.Authentication.Standalone.Registration.Model.Dto;
using BRITEVEX.Contracts.Api;

namespace BRITEVEX.Android.Authentication.Standalone.Registration
{
    public class StandaloneAndroidRegistrationServiceApi : IStandaloneRegistrationServiceApi
    {
        private readonly IServerCommunicatorBuilder _communicatorBuilder;
        private readonly IRequestConveyor _requestConveyor;
        private readonly AndroidRegisterRequestFactory _registerRequestFactory;
        public StandaloneAndroidRegistrationServiceApi(
            IServerCommunicatorBuilder communicatorBuilder,
            IRequestConveyor requestConveyor,
            AndroidRegisterRequestFactory registerRequestFactory)
        {
            _communicatorBuilder = communicatorBuilder;
            _requestConveyor = requestConveyor;
            _registerRequestFactory = registerRequestFactory;
        }
        
        public Task<ApiResponse<RegisterResponse>> Register(string host, string clientTypeName)
        {
            var request = _registerRequestFactory.Create();
            // This overwrites the factory's standalone-mode client type name, so the server
            // receives the caller's value.
            request.clientTypeName = clientTypeName;
            // The lambda returns the one instance built above, so the conveyor gets that same
            // object however many times it invokes the body factory.
            return _requestConveyor.MakeRawRequest<RegisterResponse>(
                CreateRpc(host),
                () => request,
                new RequestExecutionParams(false, true),
                true,
                JsonConvert.SerializeObject,
                "application/json",
                false);
        }
        
        /// <summary>
        /// Unlike connect, this address enables no attestation signatures, and it is marked to
        /// expect a non-success status code and null data.
        /// </summary>
        private RpcAddress CreateRpc(string host)
        {
            return new RpcAddress(_communicatorBuilder.Build(host, ServerCommunicatorType.RegistrationService),
                MethodPath: "register/android",
                placement: RequestPlacement.Path,
                httpMethod: HttpMethod.Post)
                .WithExpectNonSuccessStatusCode()
                .WithExpectNullData();
        }
    }
}
