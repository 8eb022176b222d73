using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using ApiCommunication.Rest;
using Core.Http;
using Newtonsoft.Json;
using BRITEVEX.Authentication.OneConnect.Registration;
using BRITEVEX.Authentication.OneConnect.Registration.Model.Dto;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Mobile.Authentication.OneConnect.Registration.Model.Dto;

namespace BRITEVEX.Mobile.Authentication.OneConnect.Registration
{
    /// <summary>
    /// Registers the player's OneConnect account at the OneConnect registration service with the token of the last
    /// OneConnect sign-in on the device (080's login), read when the body is built. The path is not in the tree: named
    /// to fit, like Odnoklassniki's.
    /// </summary>
    public class OneConnectRegistrationServiceApi : IOneConnectRegistrationServiceApi
    {
        private const string Host = "stage_data:one_registration_service_path";

        private readonly IServerCommunicatorBuilder _communicatorBuilder;
        private readonly IRequestConveyor _requestConveyor;
        private readonly global::OneConnect.OneConnectClient _oneConnect;

        public OneConnectRegistrationServiceApi(IServerCommunicatorBuilder communicatorBuilder, IRequestConveyor requestConveyor,
            global::OneConnect.OneConnectClient oneConnect)
        {
            _communicatorBuilder = communicatorBuilder;
            _requestConveyor = requestConveyor;
            _oneConnect = oneConnect;
        }

        public Task<ApiResponse<RegisterResponse>> Register()
        {
            var rpc = new RpcAddress(_communicatorBuilder.Build(Host, ServerCommunicatorType.Rest), "oneconnect/register/mobile", RequestPlacement.Body, HttpMethod.Post)
                .WithExpectNonSuccessStatusCode();
            return _requestConveyor.MakeRawRequest<RegisterResponse>(
                rpc,
                () => new RegisterRequest { token = _oneConnect.Token },
                new RequestExecutionParams(false, true),
                true,
                JsonConvert.SerializeObject,
                "application/json",
                false);
        }
    }
}
