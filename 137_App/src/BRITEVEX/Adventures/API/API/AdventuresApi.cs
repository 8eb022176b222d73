// Written from the program's callers (125/Adventures): the adventure's server calls, on the missions service
// (stage_data:missions_service_path) with the session's ids. The paths (adventures/missions, adventures/missions/{id},
// adventures/missions/{id}/proceed) are not in the tree and were named to fit.
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using BRITEVEX.Adventures.API.Dto;
using BRITEVEX.Adventures.API.Dto.FullInfo;
using BRITEVEX.Adventures.API.Dto.ShortInfo;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;
using Core.Http;
using SF.Common.Dal.Model.UniformRequest;

namespace BRITEVEX.Adventures.API.API
{
    public class AdventuresApi : IAdventuresApi
    {
        /// <summary>
        /// Settings key from which the constructor builds the one communicator that all three calls
        /// share.
        /// </summary>
        private const string ApiSettingsPath = "stage_data:missions_service_path";
        private const string MissionsPath = "adventures/missions";

        private readonly IGameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;
        private readonly IServerCommunicator _communicator;

        public AdventuresApi(IGameSession gameSession, IRequestConveyor requestConveyor, IServerCommunicatorBuilder communicatorBuilder)
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
            _communicator = communicatorBuilder.Build(ApiSettingsPath, ServerCommunicatorType.Defaults);
        }

        /// <summary>
        /// Each public call differs only in path and HTTP method; the user and session ids,
        /// placement and execution flag are all added by Request.
        /// </summary>
        public Task<MissionInfoDto[]> GetMissionsShortInfo() =>
            Request<MissionInfoDto[]>(MissionsPath, HttpMethod.Get);

        /// <summary>
        /// The mission id goes into the path, so missionId 42 gives "adventures/missions/42".
        /// </summary>
        public Task<MissionFullInfoDto> GetMissionsFullInfo(long missionId) =>
            Request<MissionFullInfoDto>($"{MissionsPath}/{missionId}", HttpMethod.Get);

        /// <summary>
        /// Sent as POST, so Request puts the ids in the body and passes false where the two GET
        /// calls pass true.
        /// </summary>
        public Task<ProceedResultDto> ProceedWithMission(long missionId) =>
            Request<ProceedResultDto>($"{MissionsPath}/{missionId}/proceed", HttpMethod.Post);

        private Task<T> Request<T>(string path, HttpMethod method) where T : class
        {
            // GET carries the user and session ids in the query; any other method sends them in
            // the body.
            var placement = method == HttpMethod.Get ? RequestPlacement.Query : RequestPlacement.Body;
            // The request is handed over as a factory, so UserId and SessionId are read from the
            // session when the conveyor invokes it, not when this method runs.
            return _requestConveyor.MakeRequest<T>(new RpcAddress(_communicator, path, placement, method),
                () => new UniformRequest()
                    .WithUserIdCamelCase(_gameSession.UserId)
                    .WithSessionIdCamelCase(_gameSession.SessionId),
                new RequestExecutionParams(method == HttpMethod.Get));
        }
    }
}
