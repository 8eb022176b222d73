/*
 * Sends the two loot box server calls through the request conveyor. One lists the boxes of a
 * feature and the other opens one box by its guid. Both build an RpcAddress on the LootBox
 * communicator and pass the private Request callback as the body source. Each returns the result
 * the conveyor produces for the requested type.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Session;
using BRITEVEX.LootBox.Contracts;

namespace BRITEVEX.LootBox.API
{
	public interface ILootBoxApi
	{
		Task<IReadOnlyList<LootBoxInfoDto>> GetLootBoxesGuid(string featureKey);
		Task<LootBoxContentDto> OpenLootBox(string guid);
	}

	public class LootBoxApi : ILootBoxApi
	{
		private readonly IGameSession _gameSession;
		private readonly IRequestConveyor _requestConveyor;

		public LootBoxApi(IGameSession gameSession, IRequestConveyor requestConveyor)
		{
			_gameSession = gameSession;
			_requestConveyor = requestConveyor;
		}

		public async Task<IReadOnlyList<LootBoxInfoDto>> GetLootBoxesGuid(string featureKey)
		{
			// The feature key goes straight into the route path. This call names HTTP GET
			// explicitly, while OpenLootBox passes no HTTP method.
			var rpcAddress = new RpcAddress(ServerCommunicator.LootBox, $"feature/{featureKey}/box/all", RequestPlacement.Body, HttpMethod.Get);
			var responseGuids = await _requestConveyor.MakeRequest<List<LootBoxInfoDto>>(rpcAddress,
				Request, new RequestExecutionParams(true));
			return responseGuids;
		}
		public async Task<LootBoxContentDto> OpenLootBox(string guid)
		{
			var rpcAddress = new RpcAddress(ServerCommunicator.LootBox, $"box/{guid}/open", RequestPlacement.Body);
			var responseGuids = await _requestConveyor.MakeRequest<LootBoxContentDto>(rpcAddress, Request,
				new RequestExecutionParams(true));
			return responseGuids;
		}
		/// <summary>
		/// Builds fresh fields on every call, carrying only the current session's user id, so both
		/// endpoints send the same body.
		/// </summary>
		private object Request()
		{
			var uniRequest = new UniformRequest().WithUserIdUnderscore(_gameSession.UserId);

			return uniRequest.Fields;
		}
	}
}
