/*
 * Builds and sends the two HTTP calls to the SkuMania service through the request conveyor: a POST
 * that confirms a reward and a GET that fetches one machine's configuration. Each call builds a
 * custom server communicator from the same configuration key and forms a path holding the current
 * session's user id. It then passes the conveyor a deferred request factory that adds user and
 * session id fields. The path reads the session when the method is called, while the factory reads
 * it when the conveyor invokes it.
 */
namespace BRITEVEX.SkuMania.Api
{
    using System;
    using System.Threading.Tasks;
    using ApiCommunication.API.Infra.Conveyor;
    using ApiCommunication.Network;
    using Core.Http;
    using Newtonsoft.Json;
    using SF.Common.Dal.Model.UniformRequest;
    using BRITEVEX.Contracts.Api;
    using BRITEVEX.Contracts.Session;
    using BRITEVEX.SkuMania.Dto;
    using ServiceCallDto = BRITEVEX.SkuMania.Dto.ServiceCallDto;

    public class SkuManiaApi : ISkuManiaApi
    {
        private readonly IRequestConveyor _requestConveyor;
        private readonly IServerCommunicatorBuilder _serverCommunicatorBuilder;
        private readonly IGameSession _gameSession;
        /// <summary>
        /// Serializer handed to the conveyor for the POST body; GetConfiguration passes null
        /// instead, because its fields go into the query string.
        /// </summary>
        private readonly Func<object, string> _query = JsonConvert.SerializeObject;

        public SkuManiaApi(IRequestConveyor requestConveyor, IServerCommunicatorBuilder serverCommunicatorBuilder, IGameSession gameSession)
        {
            _requestConveyor = requestConveyor;
            _serverCommunicatorBuilder = serverCommunicatorBuilder;
            _gameSession = gameSession;
        }

        public async Task<SkuManiaReward> Reward(string guid, string clientGuid)
        {
            const ServerCommunicatorType serverType = ServerCommunicatorType.Custom;
            var serverCommunicator = _serverCommunicatorBuilder.Build("stage_data:sku_mania_service_path", serverType);
            // For user 42 and guid abc the path is userId/42/guid/abc/confirm; the JSON body holds
            // the client guid plus the user and session ids.
            var rpcAddress = new RpcAddress(serverCommunicator, $"userId/{_gameSession.UserId}/guid/{guid}/confirm", RequestPlacement.Body, HttpMethod.POST);
            // A factory rather than a built request, so the payload is created when the conveyor
            // invokes it and uses the session ids current at that moment.
            Func<object> requestFunc = () => new UniformRequest().WithField("clientGuid", clientGuid)
                .WithUserIdUnderscore(_gameSession.UserId)
                .WithSessionIdUnderscore(_gameSession.SessionId);
            return await _requestConveyor.MakeRequest<SkuManiaReward>(rpcAddress, requestFunc, new RequestExecutionParams(true), _query, "application/json");
        }

        public async Task<ServiceCallDto.SkuManiaMachineConfiguration> GetConfiguration(int machineId)
        {
            const ServerCommunicatorType serverType = ServerCommunicatorType.Custom;
            var serverCommunicator = _serverCommunicatorBuilder.Build("stage_data:sku_mania_service_path", serverType);
            // For user 42 and machine 7 the path is userId/42/machineId/7/configuration; user and
            // session ids also go in as query parameters.
            var rpcAddress = new RpcAddress(serverCommunicator, $"userId/{_gameSession.UserId}/machineId/{machineId}/configuration", RequestPlacement.QueryParameter, HttpMethod.GET);
            Func<object> requestFunc = () => new UniformRequest().WithUserIdUnderscore(_gameSession.UserId)
                .WithSessionIdUnderscore(_gameSession.SessionId);
            // No serializer and a form-urlencoded content type match the query-parameter
            // placement; ConfigureAwait(false) lets the continuation run off the caller's context.
            return await _requestConveyor.MakeRequest<ServiceCallDto.SkuManiaMachineConfiguration>(rpcAddress, requestFunc, new RequestExecutionParams(true), null, "application/x-www-form-urlencoded").ConfigureAwait(false);
        }
    }
}
