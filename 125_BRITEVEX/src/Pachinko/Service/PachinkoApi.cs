/*
 * Wraps the pachinko server calls. The constructor builds one communicator from a configured
 * service path, plus fixed RPC addresses for start, preview and collect. Each public method gives
 * the request conveyor an address, a payload factory and PachinkoErrorCodes.AllowedCodes, and
 * returns the conveyor's task. Start, drop-ball and collect payloads carry the session's user and
 * session ids plus a board id, while preview sends a DTO the caller builds as a JSON body.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.Network;
using Newtonsoft.Json;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Pachinko.API.Dto;
using BRITEVEX.Pachinko.Service.Dto;
using ApiCommunication.API.Infra.Conveyor;
using Core.Http;

namespace BRITEVEX.Pachinko.Service
{
	public class PachinkoApi
	{
		private const string BoardIdKey = "boardId";
		private const string SkuIdKey = "skuId";

		private readonly IGameSession _gameSession;
		private readonly IRequestConveyor _requestConveyor;
		private readonly IServerCommunicator _communicator;

		private readonly RpcAddress _startRpc;
		private readonly RpcAddress _previewRpc;
		private readonly RpcAddress _playJackpot;

		public PachinkoApi(
			IGameSession gameSession,
			IRequestConveyor requestConveyor,
			IServerCommunicatorBuilder communicatorBuilder)
		{
			// Every RPC address below shares this communicator, so it has to be built before them.
			_communicator = communicatorBuilder.Build("stage_data:pachinko_service_path", ServerCommunicatorType.DefaultServer);
			_startRpc = new RpcAddress(_communicator, "start", RequestPlacement.Get, HttpMethod.Post);
			_previewRpc = new RpcAddress(_communicator, "preview", RequestPlacement.Body, HttpMethod.Post);
			_playJackpot = new RpcAddress(_communicator, "collect", RequestPlacement.Get, HttpMethod.Post);
			_gameSession = gameSession;
			_requestConveyor = requestConveyor;
		}

		public Task<UniformResponse<PachinkoDropBallDto>> GetDropBallResponse(int socketIndex, string boardId)
		{
			// The socket index is part of the RPC path as a query string, so this address is built
			// on each call instead of cached; socketIndex 3 gives "dropBall?socketIndex=3".
			var rpc = new RpcAddress(_communicator, $"dropBall?socketIndex={socketIndex}", RequestPlacement.Get, HttpMethod.Post);
			return _requestConveyor.MakeRequestSafe<PachinkoDropBallDto>(rpc, () => GameRequest(boardId), new RequestExecutionParams(false), PachinkoErrorCodes.AllowedCodes);
		}

		public Task<UniformResponse<PachinkoStartDto>> GetStartResponse(string boardId)
		{
			return _requestConveyor.MakeRequestSafe<PachinkoStartDto>(_startRpc, () => GameRequest(boardId), new RequestExecutionParams(false), PachinkoErrorCodes.AllowedCodes);
		}

		public Task<UniformResponse<PachinkoPreviewDto>> GetPreviewResponse(PachinkoPreviewRequestDto skuData)
		{
			// Here the payload is the DTO itself, turned into text by JsonConvert.SerializeObject
			// and sent as application/json.
			return _requestConveyor.MakeRequestSafe<PachinkoPreviewDto>(_previewRpc, () => skuData, new RequestExecutionParams(false), JsonConvert.SerializeObject, "application/json", PachinkoErrorCodes.AllowedCodes);
		}

		/// <summary>
		/// Reads user and session ids from the session each time it runs, and adds boardId only
		/// when it is non-null and non-empty, so a missing board is left out rather than sent
		/// blank.
		/// </summary>
		public IDictionary<string, object> GameRequest(string boardId)
		{
			var request = new UniformRequest()
				.WithUserIdCamelCase(_gameSession.UserId)
				.WithSessionIdCamelCase(_gameSession.SessionId);

			if (!string.IsNullOrEmpty(boardId))
			{
				request.WithField(BoardIdKey, boardId);
			}
			return request.Fields;
		}

		public System.Threading.Tasks.Task<UniformResponse<PachinkoJackpotResultDto>> GetJackpot(int jackpotSkuId, string boardId)
		{
			// The fields are built inline rather than through GameRequest, so boardId is added
			// even when null or empty, with skuId beside it.
			return _requestConveyor.MakeRequestSafe<PachinkoJackpotResultDto>(_playJackpot, () => new UniformRequest()
				.WithUserIdCamelCase(_gameSession.UserId)
				.WithSessionIdCamelCase(_gameSession.SessionId)
				.WithField(BoardIdKey, boardId)
				.WithField(SkuIdKey, jackpotSkuId).Fields, new RequestExecutionParams(false), PachinkoErrorCodes.AllowedCodes);
		}
	}

	public static class PachinkoErrorCodes
	{
		public const long FeatureDisabled = 9680000;
		public const long NoActiveGameOnStart = 9680001;
		public const long NoActiveGameOnDrop = 9680002;
		public const long NoBallsToDrop = 9680003;

		/// <summary>
		/// Holds all four codes above, and each request method passes this same array to the
		/// conveyor.
		/// </summary>
		public static readonly long[] AllowedCodes = new long[]
		{
			FeatureDisabled, NoActiveGameOnStart, NoActiveGameOnDrop, NoBallsToDrop
		};
	}
}
