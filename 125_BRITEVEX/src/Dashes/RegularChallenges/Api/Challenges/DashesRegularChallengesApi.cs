/*
 * Wraps two calls to the challenges service, both returning the challenges info DTO: GetChallenges
 * fetches the current challenges and StartChallenge asks the service to start the given ones. The
 * constructor builds one communicator from the key stage_data:challenges_service_path. It then
 * creates two RPC addresses on that communicator: the empty endpoint with GET and the start
 * endpoint with POST, both placing data in the body. Each request is created in a factory passed
 * to the conveyor, so the session and user ids are read from the game session when the conveyor
 * builds the request.
 */
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Dashes.RegularChallenges.Api.Challenges.Dto;
using HttpMethod = Core.Http.HttpMethod;

namespace BRITEVEX.Dashes.RegularChallenges.Api.Challenges {
	public class DashesRegularChallengesApi {
		public const string GetEndpoint = "";
		public const string StartEndpoint = "start";
		readonly RpcAddress _startChallengeRpc;
		readonly RpcAddress _getChallengesRpc;
		
		readonly IGameSession _gameSession;
		readonly IRequestConveyor _requestConveyor;

		public DashesRegularChallengesApi(IGameSession gameSession, IRequestConveyor requestConveyor, IServerCommunicatorBuilder builder) {
			this._gameSession = gameSession;
			this._requestConveyor = requestConveyor;
			
			IServerCommunicator communicator = builder.Build("stage_data:challenges_service_path", ServerCommunicatorType.NetworkStandard);
			_startChallengeRpc = new RpcAddress(communicator, StartEndpoint, RequestPlacement.Body, HttpMethod.Post);
			_getChallengesRpc = new RpcAddress(communicator, GetEndpoint, RequestPlacement.Body, HttpMethod.Get);
		}
		
		public Task<DashesRegularChallengesInfoDto> StartChallenge(long[] ids) {
			// The ids go in one comma-joined field, so {3, 7} becomes "3,7"; a null array sends
			// null as the field value.
			return _requestConveyor.MakeRequest<DashesRegularChallengesInfoDto>(
				_startChallengeRpc, 
				() => new UniformRequest()
					.WithSessionIdCamelCase(_gameSession.SessionId)
					.WithUserIdCamelCase(_gameSession.UserId)
					.WithField("challenges", ids != null ? string.Join(",", ids) : null),
				new RequestExecutionParams(true), null, "application/x-www-form-urlencoded");
		}
		
		public Task<DashesRegularChallengesInfoDto> GetChallenges() {
			return _requestConveyor.MakeRequest<DashesRegularChallengesInfoDto>(
				_getChallengesRpc, 
				() => new UniformRequest()
					.WithSessionIdCamelCase(_gameSession.SessionId)
					.WithUserIdCamelCase(_gameSession.UserId),
				new RequestExecutionParams(true), null, "application/x-www-form-urlencoded");
		}
	}
}
