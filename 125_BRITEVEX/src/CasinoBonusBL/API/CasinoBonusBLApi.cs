/*
 * Wraps the casino bonus server calls, and every method here builds its call the same way. It
 * creates an RpcAddress on the SicBo communicator with a route, body placement and an HTTP method,
 * then sends it through the request conveyor. The conveyor receives a factory that stamps the game
 * session's user and session ids. Because the factory is a lambda, the ids are read when the
 * conveyor invokes it, not when the method is called. Every call passes preferCache: false.
 */
namespace BRITEVEX.CasinoBonusBL.API
{
	using global::ApiCommunication.API.Infra.Conveyor;
	using global::ApiCommunication.Network;
	using global::SF.Common.Dal.Communicators;
	using global::SF.Common.Dal.Model.UniformRequest;
	using global::Monosyne.Core;
	using global::Core.Http;
	using System;
	using System.Threading.Tasks;
	using BRITEVEX.CasinoBonusBL.API.Model;
	using BRITEVEX.Contracts.Session;
	
	public class CasinoBonusBLApi : ICasinoBonusBLApi
	{
		private readonly IRequestConveyor _requestConveyor;
		private readonly IGameSession _gameSession;
		
		public CasinoBonusBLApi(IRequestConveyor requestConveyor, IGameSession gameSession)
		{
			_requestConveyor = requestConveyor;
			_gameSession = gameSession;
		}

		/// <summary>
		/// Fetches state from the client/config route; the request holds only the user and session
		/// ids.
		/// </summary>
		public async Task<CasinoBonusBLDtoModel> GetCasinoBonusState(string id)
		{
			var address = new RpcAddress(ServerCommunicator.SicBoCommunicator, "client/config", RequestPlacement.Body, HttpMethod.GET);

			return await _requestConveyor.MakeRequest<CasinoBonusBLDtoModel>(
					address, 
					() => new UniformRequest().WithUserIdCamelCase(_gameSession.UserId).WithSessionIdCamelCase(_gameSession.SessionId),
					new RequestExecutionParams(preferCache : false));
		}
		
		public Task<CasinoBonusBLFullConfigDtoModel> GetCasinoBonusFullConfig(string gameType = null)
		{
			var gameApi = "client/fullConfig";
			// Example: gameType "Smasholoco" gives the route client/fullConfig/Smasholoco, and
			// null leaves client/fullConfig. An empty string is not null, so it yields
			// client/fullConfig/ with a trailing slash.
			gameApi = gameType != null ? gameApi + "/" + gameType : gameApi;
			
			var address = new RpcAddress(ServerCommunicator.SicBoCommunicator, gameApi, RequestPlacement.Body, HttpMethod.GET);
			return _requestConveyor.MakeRequest<CasinoBonusBLFullConfigDtoModel>(address,
				() =>  new UniformRequest().WithUserIdCamelCase(_gameSession.UserId).WithSessionIdCamelCase(_gameSession.SessionId),
				new RequestExecutionParams(preferCache : false));
		}
		
		/// <summary>
		/// featureId is sent as the gameOwner field, and the response is read as a plain string
		/// array.
		/// </summary>
		public Task<string[]> GetCasinoBonusList(string featureId)
		{
			var address = new RpcAddress(ServerCommunicator.SicBoCommunicator, "client/game/user", RequestPlacement.Body, HttpMethod.GET);
			return _requestConveyor.MakeRequest<string[]>(address,
				() => new UniformRequest().WithUserIdCamelCase(_gameSession.UserId).WithSessionIdCamelCase(_gameSession.SessionId).WithField("gameOwner", featureId),
				new RequestExecutionParams(preferCache : false));
		}

		/// <summary>
		/// The guid is sent as the gameGuid field to the client/game/instance route.
		/// </summary>
		public Task<CasinoBonusBLBonusInfoDtoModel> GetCasinoBonus(string gameGuid)
		{
			var address = new RpcAddress(ServerCommunicator.SicBoCommunicator, "client/game/instance", RequestPlacement.Body, HttpMethod.GET);
			return _requestConveyor.MakeRequest<CasinoBonusBLBonusInfoDtoModel>(address, 
				() => new UniformRequest().WithUserIdCamelCase(_gameSession.UserId).WithSessionIdCamelCase(_gameSession.SessionId).WithField("gameGuid", gameGuid),
				new RequestExecutionParams(preferCache : false));
		}

		/// <summary>
		/// The only POST here; data goes out as the bets field next to gameGuid.
		/// </summary>
		public Task<CasinoBonusBLResultDtoModel> PlayCasinoBonus(string guid, string[] data)
		{
			var address = new RpcAddress(ServerCommunicator.SicBoCommunicator, "client/game/play", RequestPlacement.Body, HttpMethod.POST);

			return _requestConveyor.MakeRequest<CasinoBonusBLResultDtoModel>(address,
					() => new UniformRequest().WithUserIdCamelCase(_gameSession.UserId).WithSessionIdCamelCase(_gameSession.SessionId).WithField("bets", data).WithField("gameGuid", guid), 
					new RequestExecutionParams(preferCache:false)
				);
		}
	}
}
