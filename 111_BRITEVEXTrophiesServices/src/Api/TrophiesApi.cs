/*
 * Sends trophy queries to the trophies service through the shared request conveyor. The
 * constructor builds one communicator from the configured service path, and each method pairs it
 * with a relative route in an RpcAddress. Every request is a POST carrying the user and session
 * ids of the game session and is sent with retry wrapping turned off. The request fields come from
 * a lambda, so they are read from the session whenever the conveyor invokes it, not when the
 * method is called.
 */
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using DynamicConfig;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Trophies.Services.Dto;

namespace BRITEVEX.Trophies.Services.Api
{
    public class TrophiesApi : ITrophiesApi
    {
        private readonly IRequestConveyor _requestConveyor;
        private readonly IGameSession _gameSession;
        /// <summary>
        /// Built in the constructor rather than injected, so all three calls of one instance share
        /// it.
        /// </summary>
        private readonly IServerCommunicator _serverCommunicator;

        public TrophiesApi(
            IRequestConveyor requestConveyor,
            IGameSession gameSession,
            IDynamicConfig config)
        {
            _requestConveyor = requestConveyor;
            _gameSession = gameSession;
            // The base URL is read once here; a config change after construction does not reach
            // this instance.
            _serverCommunicator = new TrophiesServerCommunicator(config.Get<string>("stage_data:trophies_service_path"));
        }

        /// <summary>
        /// Fetches the trophies state of one machine.
        /// </summary>
        public Task<TrophiesStateDto> GetTrophiesState(int machineId)
        {
             // The machine id is interpolated into the route, e.g. machine 14 gives
             // regular/state/14; the body holds only the user and session fields.
             return _requestConveyor.MakeRequest<TrophiesStateDto>(
                 new RpcAddress(
                     _serverCommunicator,
                     $"regular/state/{machineId}",
                     RequestPlacement.Url,
                     HttpMethod.Post),
                 () => new UniformRequest()
                     .WithUserIdUnderscore(_gameSession.UserId)
                     .WithSessionIdUnderscore(_gameSession.SessionId).Fields,
                 new RequestExecutionParams(wrapWithRetry: false));
        }
        
        /// <summary>
        /// Same request shape as GetTrophiesState; only the route segment differs.
        /// </summary>
        public Task<TrophiesMachineInfoDto> GetMachineInfo(int machineId)
        {
            // For machine 16 the route is regular/machine-info/16.
            return _requestConveyor.MakeRequest<TrophiesMachineInfoDto>(
                new RpcAddress(
                    _serverCommunicator,
                    $"regular/machine-info/{machineId}",
                    RequestPlacement.Url,
                    HttpMethod.Post),
                () => new UniformRequest()
                    .WithUserIdUnderscore(_gameSession.UserId)
                    .WithSessionIdUnderscore(_gameSession.SessionId).Fields,
                new RequestExecutionParams(wrapWithRetry: false));
        }
        
        /// <summary>
        /// Takes no machine id, so the route is fixed and the interpolated string has no
        /// placeholders.
        /// </summary>
        public Task<TrophiesMachinesDto> GetMachines()
        {
            return _requestConveyor.MakeRequest<TrophiesMachinesDto>(
                new RpcAddress(
                    _serverCommunicator,
                    $"regular/machines",
                    RequestPlacement.Url,
                    HttpMethod.Post),
                () => new UniformRequest()
                    .WithUserIdUnderscore(_gameSession.UserId)
                    .WithSessionIdUnderscore(_gameSession.SessionId).Fields,
                new RequestExecutionParams(wrapWithRetry: false));
        }
    }
}
