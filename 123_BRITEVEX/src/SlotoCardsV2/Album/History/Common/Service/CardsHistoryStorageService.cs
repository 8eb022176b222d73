/*
 * Client for the collectibles history endpoints. One secondary communicator, configured from a
 * stage data key, carries three RPCs: fetch history, count unseen cards, and store the last seen
 * timestamp. Every request sends the session's user id and session id. Requests are built by
 * delegates, so the session values are read each time a delegate runs, not at construction.
 */
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Api;
using System.Threading.Tasks;
using SF.Common.Utils;
using ApiCommunication.NETStandard.Utils;
using Core.Http;
using BRITEVEX.Contracts.Session;
using BRITEVEX.SlotoCardsV2.Album.History.Common.Service.Dto;

namespace BRITEVEX.SlotoCardsV2.Album.History.Common.Service
{
	internal sealed class CardsHistoryStorageService : ICardsHistoryService
	{
		private readonly RpcAddress _getCollectiblesHistoryRpc;
		private readonly RpcAddress _getCollectiblesHistoryCounterRpc;
		private readonly RpcAddress _collectiblesHistoryUpdateMaxDateRpc;

		public const string ExcludedTriggersField = "excluded_triggers";
		public const string LastSeenCardTimestampField = "lastSeenCardTimestamp";
		
		/// <summary>
		/// Joined with commas, these are sent as "COLLECTIBLES_SHINY,SHINY_REGULAR_RECOMPENSE" in
		/// the excluded_triggers field of the unseen count request.
		/// </summary>
		private static readonly string[] TriggersToExclude =
		{
			"COLLECTIBLES_SHINY",
			"SHINY_REGULAR_RECOMPENSE"
		};
		
		private readonly IGameSession _gameSession;
		private readonly IRequestConveyor _requestConveyor;

		public CardsHistoryStorageService(IGameSession gameSession,
		IRequestConveyor requestConveyor,
		IServerCommunicatorBuilder serverCommunicatorBuilder)
		{
			_gameSession = gameSession;
			_requestConveyor = requestConveyor;

			// The two GET requests send their fields as encrypted parameters; the PUT sends its
			// fields in an encrypted body.
			var serverCommunicator = serverCommunicatorBuilder.Build(
				"stage_data:collectibles_storage_service_path",
				ServerCommunicatorType.Secondary);
			_getCollectiblesHistoryRpc = new RpcAddress(serverCommunicator, "history/cards",
				RequestPlacement.EncryptedParameter,
				HttpMethod.Get);
			_getCollectiblesHistoryCounterRpc = new RpcAddress(serverCommunicator, "history/unseenCards",
				RequestPlacement.EncryptedParameter,
				HttpMethod.Get);
			_collectiblesHistoryUpdateMaxDateRpc = new RpcAddress(serverCommunicator,
				"history", 
				RequestPlacement.EncryptedBody,
				HttpMethod.Put);
		}

		/// <summary>
		/// Returns the full history DTO. The request carries only the user and session ids.
		/// </summary>
		public Task<CardsHistoryDto> GetAlbumHistoryState()
		{
			return _requestConveyor.MakeRequest<CardsHistoryDto>(_getCollectiblesHistoryRpc,
				GetCommonRequestConfig());
		}

		/// <summary>
		/// Returns only the unseenCardsAmount int, boxed as an object. Callers must unbox it as
		/// int.
		/// </summary>
		public async Task<object> GetRecentCardsState()
		{
			var response =
				await _requestConveyor.MakeRequest<UnseenCardsDto>(_getCollectiblesHistoryCounterRpc,
				()=> new UniformRequest()
					.WithField(ExcludedTriggersField, string.Join(",", TriggersToExclude))
					.WithUserIdUnderscore(_gameSession.UserId)
					.WithSessionIdUnderscore(_gameSession.SessionId)
					.Fields);

			return response.unseenCardsAmount;
		}

		/// <summary>
		/// The timestamp string is sent unchanged. The response is requested as object, and nothing
		/// is read from it.
		/// </summary>
		public Task UpdateHistoryCardsDate(string timeStamp)
		{
			return _requestConveyor.MakeRequest<object>(_collectiblesHistoryUpdateMaxDateRpc,
				() => new UniformRequest()
					.WithField(LastSeenCardTimestampField, timeStamp)
					.WithUserIdUnderscore(_gameSession.UserId)
					.WithSessionIdUnderscore(_gameSession.SessionId)
					.Fields);
		}

		/// <summary>
		/// Each time the returned delegate is invoked, it builds a new field set from the current
		/// session.
		/// </summary>
		private System.Func<object> GetCommonRequestConfig()
		{
			return () => new UniformRequest()
				.WithUserIdUnderscore(_gameSession.UserId)
				.WithSessionIdUnderscore(_gameSession.SessionId)
				.Fields;
		}
	}
}
