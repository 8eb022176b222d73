/*
 * Sends the connect call to the connect/mobile endpoint on the host given by the registration host
 * resolver. The constructor builds a mobile server communicator and the RPC address once. Connect
 * then gives the conveyor the factory's Create method and Newtonsoft's serializer, so the
 * conveyor, not this class, builds the body and turns it into JSON.
 */
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.API.Infra.Serialization;
using ApiCommunication.Network;
using Core.Http;
using Newtonsoft.Json;
using BRITEVEX.Authentication.Vkontakte.Connect;
using BRITEVEX.Authentication.Vkontakte.Connect.Model.Dto;
using BRITEVEX.Authentication.Vkontakte.Registration;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Mobile.Authentication.Vkontakte.Connect.Model;
using BRITEVEX.Mobile.Authentication.Vkontakte.Connect.Model.Dto;

namespace BRITEVEX.Mobile.Authentication.Vkontakte.Connect
{
	public class VkontakteConnectServiceApi : IVkontakteConnectServiceApi
	{
		private readonly IRequestConveyor _requestConveyor;
		private readonly IVkontakteConnectRequestFactory _connectRequestFactory;
		/// <summary>
		/// Address of connect/mobile, fixed at construction, so later changes to the resolver's
		/// host do not reach this instance.
		/// </summary>
		private readonly RpcAddress _registerRpc;

		public VkontakteConnectServiceApi(IServerCommunicatorBuilder communicatorBuilder, IRequestConveyor requestConveyor,
			IVkontakteConnectRequestFactory connectRequestFactory, IVkontakteRegistrationHostResolver hostResolver)
		{
			_requestConveyor = requestConveyor;
			_connectRequestFactory = connectRequestFactory;

			var communicator = communicatorBuilder.Build(hostResolver.Host, ServerCommunicatorType.Mobile);

			// Unlike the registration address, this one also chains WithExpectNullData.
			_registerRpc = new RpcAddress(communicator, "connect/mobile", RequestPlacement.Answer)
				.WithExpectNonSuccessStatusCode()
				.WithExpectNullData();
		}

		public Task<ApiResponse<ConnectResponse>> Connect()
		{
			// The session token goes in the body, not in authentication, hence the request is
			// session-less.
			return _requestConveyor.MakeRawRequest<ConnectResponse>(_registerRpc, _connectRequestFactory.Create, new RequestExecutionParams(false, true), createQuery: JsonConvert.SerializeObject);
		}
	}
}
