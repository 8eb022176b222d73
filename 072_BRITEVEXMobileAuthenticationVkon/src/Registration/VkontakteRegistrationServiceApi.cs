/*
 * Sends the registration call to the register/mobile endpoint on the resolved host, in the same
 * way as the connect service. The constructor builds the communicator and RPC address once.
 * Register passes the factory's Create method and JsonConvert.SerializeObject to the conveyor,
 * which builds and serializes the body.
 */
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.API.Infra.Serialization;
using ApiCommunication.Network;
using Core.Http;
using Newtonsoft.Json;
using BRITEVEX.Authentication.Vkontakte.Registration;
using BRITEVEX.Authentication.Vkontakte.Registration.Model.Dto;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Mobile.Authentication.Vkontakte.Registration.Model;
using BRITEVEX.Mobile.Authentication.Vkontakte.Registration.Model.Dto;

namespace BRITEVEX.Mobile.Authentication.Vkontakte.Registration
{
	public class VkontakteRegistrationServiceApi : IVkontakteRegistrationServiceApi
	{
		private readonly IRequestConveyor _requestConveyor;
		private readonly IVkontakteRegisterRequestFactory _registerRequestFactory;
		private readonly RpcAddress _registerRpc;

		public VkontakteRegistrationServiceApi(IServerCommunicatorBuilder communicatorBuilder, IRequestConveyor requestConveyor,
			IVkontakteRegisterRequestFactory registerRequestFactory, IVkontakteRegistrationHostResolver hostResolver)
		{
			_requestConveyor = requestConveyor;
			_registerRequestFactory = registerRequestFactory;

			var communicator = communicatorBuilder.Build(hostResolver.Host, ServerCommunicatorType.Mobile);

			// Built once, so the host from hostResolver stays fixed for this instance's lifetime;
			// unlike connect, no WithExpectNullData is chained.
			_registerRpc = new RpcAddress(communicator, "register/mobile", RequestPlacement.Answer)
				.WithExpectNonSuccessStatusCode();
		}

		public Task<ApiResponse<RegisterResponse>> Register()
		{
			// Uses the same execution parameters as Connect, but here the body carries only the
			// access token and userSnId.
			return _requestConveyor.MakeRawRequest<RegisterResponse>(_registerRpc, _registerRequestFactory.Create, new RequestExecutionParams(false, true), createQuery: JsonConvert.SerializeObject);
		}
	}
}
