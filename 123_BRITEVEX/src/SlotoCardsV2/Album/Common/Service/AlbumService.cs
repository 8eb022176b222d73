/*
 * Fetches album state, config and benefits from the collectibles server through the request
 * conveyor. Each public method builds an RpcAddress from the album id, passes a deferred field
 * builder carrying the session's user and session ids, and awaits the typed result. An
 * AppException is logged by its type name and turned into a null result, so callers must handle
 * null. Other exception types propagate to the caller.
 */
using System;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core;
using Core.Http;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Session;
using BRITEVEX.SlotoCardsV2.Album.Common.Service.Dto;
using XLog;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Service
{
	public class AlbumService : IAlbumService
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(AlbumService));


		private readonly IGameSession _gameSession;

		private readonly IRequestConveyor _requestConveyor;

		public AlbumService(IGameSession gameSession, IRequestConveyor requestConveyor)
		{
			_gameSession = gameSession;
			_requestConveyor = requestConveyor;
		}

		public async Task<AlbumStateDto> GetAlbumState(int albumId, int iteration, bool mergeIterations = false)
		{
			// The album id goes straight into the path, so albumId 7 gives album/7/state.
			RpcAddress address = new RpcAddress(ServerCommunicator.Collectibles, $"album/{albumId}/state", RequestPlacement.QueryParams);
			
			try
			{
				var request = GetCommonRequestConfig();
				var result = await _requestConveyor.MakeRequest<AlbumStateDto>(address, request, new RequestExecutionParams(true), null, "application/x-www-form-urlencoded");
				
				return result;
			}
			catch (AppException e)
			{
				// Only AppException is caught here; the caller receives null and must treat it as
				// a failed fetch.
				Log.Error(e.GetType().Name, e);
				return null;
			}
		}

		public async Task<AlbumConfigDto> GetAlbumConfig(int albumId)
		{
			RpcAddress address = new RpcAddress(ServerCommunicator.Collectibles, $"album/{albumId}/config", RequestPlacement.QueryParams);
			
			try
			{
				var request = GetCommonRequestConfig();
				
				var result = await _requestConveyor.MakeRequest<AlbumConfigDto>(address, request, new RequestExecutionParams(true), null, "application/x-www-form-urlencoded");
				
				return result;
			}
			catch (AppException e)
			{
				Log.Error(e.GetType().Name, e);
				return null;
			}
		}

		public async Task<AlbumRewardDto> GetAlbumReward(int albumId)
		{
			RpcAddress address = new RpcAddress(ServerCommunicator.Collectibles, $"album/{albumId}/benefits", RequestPlacement.QueryParams);
			
			try
			{
				var request = GetCommonRequestConfig();
				
				var result = await _requestConveyor.MakeRequest<AlbumRewardDto>(address, request, new RequestExecutionParams(true), null, "application/x-www-form-urlencoded");
				
				return result;
			}
			catch (AppException e)
			{
				Log.Error(e.GetType().Name, e);
				return null;
			}
		}

		/// <summary>
		/// Returns a delegate rather than the fields, so UserId and SessionId are read each time it
		/// is invoked and match the session at that moment. Each invocation also builds a fresh
		/// UniformRequest.
		/// </summary>
		private Func<object> GetCommonRequestConfig()
		{
			return () => new UniformRequest()
				.WithUserIdUnderscore(_gameSession.UserId)
				.WithSessionIdUnderscore(_gameSession.SessionId)
				.Fields;
		}
	}
}
