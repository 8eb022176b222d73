/*
 * Sends the mobile registration call as a JSON POST to a host chosen on each call. Register builds
 * a fresh REST communicator and RPC address from the given host. It then hands that address, the
 * registration factory's Create method and Newtonsoft serialization to the request conveyor. The
 * communicator builder is kept as a field because, unlike in the connect API, the host is not
 * known at construction time.
 */
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using ApiCommunication.Rest;
using Core.Http;
using Newtonsoft.Json;
using BRITEVEX.Authentication.Odnoklassniki.Connect;
using BRITEVEX.Authentication.Odnoklassniki.Registration;
using BRITEVEX.Authentication.Odnoklassniki.Registration.Model.Dto;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Mobile.Authentication.Odnoklassniki.Registration.Model;
using BRITEVEX.Mobile.Authentication.Odnoklassniki.Registration.Model.Dto;

namespace BRITEVEX.Mobile.Authentication.Odnoklassniki.Registration
{
    public class OdnoklassnikiRegistrationServiceApi : IOdnoklassnikiRegistrationServiceApi
    {
        private readonly IServerCommunicatorBuilder _communicatorBuilder;
        private readonly IRequestConveyor _requestConveyor;
        private readonly IOdnoklassnikiRegisterRequestFactory _registerRequestFactory;

        public OdnoklassnikiRegistrationServiceApi(IServerCommunicatorBuilder communicatorBuilder, IRequestConveyor requestConveyor, IOdnoklassnikiRegisterRequestFactory registerRequestFactory)
        {
            _communicatorBuilder = communicatorBuilder;
            _requestConveyor = requestConveyor;
            _registerRequestFactory = registerRequestFactory;
        }

        /// <summary>
        /// Each call builds a new communicator, so calls with different hosts each target their own
        /// host.
        /// </summary>
        public Task<ApiResponse<RegisterResponse>> Register(string host)
        {
            return _requestConveyor.MakeRawRequest<RegisterResponse>(
                CreateRpc(host),
                _registerRequestFactory.Create,
                new RequestExecutionParams(false, true),
                true,
                JsonConvert.SerializeObject,
                "application/json",
                false);
        }

        private RpcAddress CreateRpc(string host)
        {
            // Only non-success status codes are marked as expected here; null data is not, unlike
            // on the connect address.
            return new RpcAddress(_communicatorBuilder.Build(host, ServerCommunicatorType.Rest), "register/mobile", RequestPlacement.Body, HttpMethod.Post)
                .WithExpectNonSuccessStatusCode();
        }
    }
}
