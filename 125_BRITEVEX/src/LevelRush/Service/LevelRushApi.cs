/*
 * Calls the Level Rush server endpoint. The constructor builds a communicator from a configuration
 * path key and sets up a GET RPC named challenge. GetLevelRushConfig sends, through the request
 * conveyor, a request that carries the session's user and session ids. It returns the uniform
 * response and passes the three Level Rush error codes as allowed codes.
 */
using System;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;
using BRITEVEX.LevelRush.Service.Dto;
using SF.Common.Dal.Model.UniformRequest;
using Core.Http;

namespace BRITEVEX.LevelRush.Service
{
    public class LevelRushApi
    {
        private readonly RpcAddress _paramsRpc;
        private readonly IGameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;

        public LevelRushApi(IGameSession gameSession, IRequestConveyor requestConveyor,
                            IServerCommunicatorBuilder communicatorBuilder)
        {
            var serverCommunicator = communicatorBuilder.Build("stage_data:level_rush_service_path", ServerCommunicatorType.MainPlatformWithUserId);

            _paramsRpc = new RpcAddress(serverCommunicator, "challenge", RequestPlacement.Get);
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
        }

        public Task<UniformResponse<LevelRushDto>> GetLevelRushConfig()
        {
            // The three codes in AllowedCodes are handed to the conveyor with this call;
            // LevelRushService then checks ErrorCode against each of them.
            return _requestConveyor.MakeRequestSafe<LevelRushDto>(_paramsRpc, GetRequestFunc(),
                                                                  new RequestExecutionParams(false), LevelRushErrorCodes.AllowedCodes);
        }

        private Func<object> GetRequestFunc()
        {
            // Returned as a factory, so the ids are read from the session when the conveyor
            // invokes it, not when GetRequestFunc is called.
            return () => new UniformRequest()
                        .WithUserIdCamelCase(_gameSession.UserId)
                        .WithSessionIdCamelCase(_gameSession.SessionId)
                        .Fields;
        }
    }
}
