// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine, 125/AceMachine).
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.API.Infra.Queries;
using Core.Http;
using ApiCommunication.Network;
using BRITEVEX.Contracts.Api;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Session;
using BRITEVEX.FeatureMachineCommon.Common.Service.Dto;

namespace BRITEVEX.FeatureMachineCommon.Common.Service.Services
{
    /// <summary>
    /// Client of the feature machines' service (its path under "stage_data:ace_machine_service_path", the service the
    /// trophy machine's maintenance switch is named after): "{machineId}/state" and "{machineId}/spin", an album's ace machine
    /// under its album id (the path key and the endpoints are guessed: no file names them). A failed call throws; callers choose how to recover.
    /// </summary>
    public class MachineApi : IMachineApi, BRITEVEX.AceMachine.Common.Service.Services.IAceMachineApi
    {
        private readonly IRequestConveyor _requestConveyor;
        private readonly IGameSession _gameSession;
        private readonly IServerCommunicator _serverCommunicator;

        public MachineApi(IServerCommunicatorBuilder communicatorBuilder, IRequestConveyor requestConveyor, IGameSession gameSession)
        {
            _requestConveyor = requestConveyor;
            _gameSession = gameSession;
            _serverCommunicator = communicatorBuilder.Build("stage_data:ace_machine_service_path", ServerCommunicatorType.Service);
        }

        public Task<StateDto> ExecuteGetStateRequest(string machineId)
        {
            var rpc = new RpcAddress(_serverCommunicator, machineId + "/state", RequestPlacement.Body, HttpMethod.Get);
            return _requestConveyor.MakeRequest<StateDto>(rpc, Request, new RequestExecutionParams(true));
        }

        public Task<SpinResultDto> ExecutePostSpinRequest(string machineId)
        {
            var rpc = new RpcAddress(_serverCommunicator, machineId + "/spin", RequestPlacement.Body, HttpMethod.Post);
            return _requestConveyor.MakeRequest<SpinResultDto>(rpc, Request, new RequestExecutionParams(false));
        }

        /// <summary>An album's ace machine: the machine of the album's id.</summary>
        Task<StateDto> BRITEVEX.AceMachine.Common.Service.Services.IAceMachineApi.ExecuteGetStateRequest(int albumId) =>
            ExecuteGetStateRequest(albumId.ToString(System.Globalization.CultureInfo.InvariantCulture));

        Task<SpinResultDto> BRITEVEX.AceMachine.Common.Service.Services.IAceMachineApi.ExecutePostSpinRequest(int albumId) =>
            ExecutePostSpinRequest(albumId.ToString(System.Globalization.CultureInfo.InvariantCulture));

        private object Request() => new UniformRequest()
            .WithSessionIdUnderscore(_gameSession.SessionId)
            .WithUserIdUnderscore(_gameSession.UserId)
            .Fields;
    }
}
