/*
 * Wraps four progress-map server calls. Each builds an RpcAddress on ProgressMapCommunicator with
 * the address in the URI, plus a deferred field builder holding the current user and session ids.
 * It sends the request through the injected IRequestConveyor as form-urlencoded and returns the
 * DTO task. The GameSession is read only when a field lambda runs, not when the method is called.
 */
namespace BRITEVEX.ProgressMap.API
{
	using System;
	using System.Threading.Tasks;

	using ApiCommunication.API.Infra.Conveyor;
	using ApiCommunication.Network;

	using Core;
	using Core.Http;

	using SF.Common.Dal;
	using SF.Common.Dal.Communicators;
	using SF.Common.Dal.Model;
	using SF.Common.Dal.Model.UniformRequest;

	using BRITEVEX.ProgressMap.Dto;
	using BRITEVEX.Shared.Common.Model;

	public class ProgressMapApi :
		IProgressMapApi
	{
		private readonly IRequestConveyor _requestConveyor;

		private readonly GameSession _gameSession;

		public ProgressMapApi(IRequestConveyor requestConveyor, GameSession gameSession)
		{
			this._requestConveyor = requestConveyor;
			this._gameSession = gameSession;
		}

		/// <summary>
		/// GET of one map's state: the map id goes into the path, e.g. mapId 7 gives "machines/7",
		/// and only user and session ids are sent as fields.
		/// </summary>
		public Task<MapDto> GetMapState(int mapId)
		{
			var rpcAddress = new RpcAddress(
				ServerCommunicator.ProgressMapCommunicator,
				string.Format("machines/{0}", mapId),
				RequestPlacement.Uri,
				HttpMethod.Get);

			Func<object> createFields =
				() => new UniformRequest().WithUserIdCamelCase(this._gameSession.Session.UserId).WithSessionIdCamelCase(
					this._gameSession.Session.SessionId).Fields;

			return this._requestConveyor.MakeRequest<MapDto>(
				rpcAddress,
				createFields,
				new RequestExecutionParams(true),
				null,
				"application/x-www-form-urlencoded");
		}

		/// <summary>
		/// POST of the chosen item. The map id appears both in the path ("machines/7/select" for 7)
		/// and again as the machineId field, next to itemId.
		/// </summary>
		public Task<MapDto> SelectProgress(int mapId, int selectedItemId)
		{
			var rpcAddress = new RpcAddress(
				ServerCommunicator.ProgressMapCommunicator,
				string.Format("machines/{0}/select", mapId),
				RequestPlacement.Uri,
				HttpMethod.Post);

			Func<object> createFields =
				() =>
				new UniformRequest().WithUserIdCamelCase(this._gameSession.Session.UserId).WithSessionIdCamelCase(
					this._gameSession.Session.SessionId).WithField("machineId", mapId).WithField("itemId",
					                                                                             selectedItemId).
					Fields;

			return this._requestConveyor.MakeRequest<MapDto>(
				rpcAddress,
				createFields,
				new RequestExecutionParams(true),
				null,
				"application/x-www-form-urlencoded");
		}

		/// <summary>
		/// POST of a map action: action is sent unchanged as the actionType field, with the map id
		/// as machineId.
		/// </summary>
		public Task<MapDto> GetReward(int mapId, string action)
		{
			var rpcAddress = new RpcAddress(
				ServerCommunicator.ProgressMapCommunicator,
				string.Format("machines/{0}/action", mapId),
				RequestPlacement.Uri,
				HttpMethod.Post);

			Func<object> createFields =
				() =>
				new UniformRequest().WithUserIdCamelCase(this._gameSession.Session.UserId).WithSessionIdCamelCase(
					this._gameSession.Session.SessionId).WithField("machineId", mapId).WithField(
					"actionType",
					action).Fields;

			// This is the only call built with RequestExecutionParams(false); the other three pass
			// true.
			return this._requestConveyor.MakeRequest<MapDto>(
				rpcAddress,
				createFields,
				new RequestExecutionParams(false),
				null,
				"application/x-www-form-urlencoded");
		}
		
		public Task<MapUserDto[]> GetUsersInfo(int mapId, string[] users, string item, int groupId) {
			// The user ids are joined with commas into one query value, e.g. ["a","b"] gives
			// userIds=a,b. An empty array gives an empty value, and a null array makes string.Join
			// throw ArgumentNullException.
			string usersQueryValue = string.Join(",", users);

			// All four filters go into the query string of this GET, e.g. map 3, item "x", group 2
			// gives "machines/3/progresses?userIds=a,b&itemType=x&itemGroupId=2".
			var rpcAddress = new RpcAddress(
				ServerCommunicator.ProgressMapCommunicator,
				string.Format("machines/{0}/progresses?userIds={1}&itemType={2}&itemGroupId={3}", mapId, usersQueryValue, item, groupId),
				RequestPlacement.Uri,
				HttpMethod.Get);
			
			Func<object> createFields =
				() =>
					new UniformRequest().WithUserIdCamelCase(this._gameSession.Session.UserId).WithSessionIdCamelCase(
						this._gameSession.Session.SessionId).Fields;

			return this._requestConveyor.MakeRequest<MapUserDto[]>(
				rpcAddress,
				createFields,
				new RequestExecutionParams(true),
				null,
				"application/x-www-form-urlencoded");
		}
	}
}
