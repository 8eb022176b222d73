// The wall server's calls: the communicator on the server path "stage_data:wall_server_path", the player's user and
// session ids in each request with the call's own fields.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;
using Core.Http;
using SF.Common.Dal.Model.UniformRequest;

namespace BRITEVEX.Wall.WallApi
{
    public abstract class WallServerApiBase
    {
        private readonly IGameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;
        private readonly IServerCommunicator _serverCommunicator;

        protected WallServerApiBase(IGameSession gameSession, IRequestConveyor requestConveyor, IServerCommunicatorBuilder communicatorBuilder)
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
            _serverCommunicator = communicatorBuilder.Build("stage_data:wall_server_path", ServerCommunicatorType.MainPlatformWithUserId);
        }

        protected Task<T> Post<T>(string method, IDictionary<string, object> fields) where T : class
        {
            var rpcAddress = new RpcAddress(_serverCommunicator, method, RequestPlacement.Get, HttpMethod.Post);
            return _requestConveyor.MakeRequest<T>(rpcAddress, () => Body(fields), new RequestExecutionParams(true));
        }

        protected Task<UniformResponse<T>> PostSafe<T>(string method, IDictionary<string, object> fields, long[] allowedCodes) where T : class
        {
            var rpcAddress = new RpcAddress(_serverCommunicator, method, RequestPlacement.Get, HttpMethod.Post);
            return _requestConveyor.MakeRequestSafe<T>(rpcAddress, () => Body(fields), new RequestExecutionParams(true), allowedCodes);
        }

        private object Body(IDictionary<string, object> fields)
        {
            var request = new UniformRequest()
                .WithUserIdCamelCase(_gameSession.UserId)
                .WithSessionIdCamelCase(_gameSession.SessionId);
            foreach (var field in fields)
                request.WithField(field.Key, field.Value);
            return request.Fields;
        }
    }
}
