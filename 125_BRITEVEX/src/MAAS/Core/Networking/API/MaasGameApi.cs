/*
 * Sends game requests through a request conveyor, using two communicators built from config keys:
 * one for the router service and one for the maas service. StartGame posts to the router at the
 * game sub-type id, with client type and version in the query. It then hands the array reply to
 * RouterResponseProcessor to split it per service. StartGame also stores the id that NextPipe uses
 * as its first path segment, so it must run before NextPipe. NextPipe builds its address from the
 * pipe's path, placement and method and returns the deserialized reply.
 */
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using JsonParser.Implementation;
using SF.Common.Env;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;
using BRITEVEX.MAAS.Core.Networking.Dto;
using BRITEVEX.MAAS.Core.Networking.Processing;
using BRITEVEX.MAAS.Core.Pipe;

namespace BRITEVEX.MAAS.Core.Networking.API
{
    public class MaasGameApi : IMaasGameApi
    {
	    private readonly IRequestConveyor _requestConveyor;
	    private readonly IServerCommunicator _serverCommunicator;
	    private readonly IServerCommunicator _routerServerCommunicator;
        private readonly IGameNetworkConfig _gameNetworkConfig;
        private readonly IGameSession _gameSession;
        private readonly IDeviceInfo _deviceInfo;
        private readonly RouterResponseProcessor _routerResponseProcessor;
        /// <summary>
        /// Set only by StartGame and zero until then, so a NextPipe call made earlier addresses
        /// "0/...".
        /// </summary>
        private int _gameId;

        public MaasGameApi(IRequestConveyor requestConveyor, IServerCommunicatorBuilder builder, IGameNetworkConfig networkConfig,
            IGameSession gameSession, IDeviceInfo deviceInfo, RouterResponseProcessor routerResponseProcessor)
        {
	        _requestConveyor = requestConveyor;
	        _gameNetworkConfig = networkConfig;
            _gameSession = gameSession;
            _deviceInfo = deviceInfo;
            _routerResponseProcessor = routerResponseProcessor;
	        _serverCommunicator = builder.Build("stage_data:maas_service_path", ServerCommunicatorType.Stage);
	        _routerServerCommunicator = builder.Build("stage_data:router_service_path", ServerCommunicatorType.Stage);
        }

        public async Task<RouterResponseDto> StartGame(int gameSubTypeId, System.Func<object> requestParams)
        {
            _gameId = gameSubTypeId;
            var query = new System.Collections.Generic.Dictionary<string, string>
            {
                {"session-clientTypeId", $"{(int)_gameSession.ClientType}"},
                {"session-clientVersion", _deviceInfo.ApplicationVersion}
            };
	        // Placement and method are fixed to header and POST here, unlike NextPipe. For
	        // example, sub-type 42 gives the path "42".
	        var rpcAddress = new RpcAddress(_routerServerCommunicator, $"{gameSubTypeId}", RequestPlacement.Header, global::Core.Http.HttpMethod.Post, query);
	        var response = await _requestConveyor.MakeRequest<object[]>(
		        rpcAddress, requestParams, new RequestExecutionParams(), JsonConvert.SerializeObject,
		        "application/json").ConfigureAwait(false);
	        return _routerResponseProcessor.Process(response, gameSubTypeId);
        }

        public async Task<TResponse> NextPipe<TResponse>(NextPipe nextPipe, System.Func<object> request) where TResponse : class
        {
	        // For example, game id 42 and Next "spin" give "42/spin". The int fields are cast
	        // straight to the enums, so config values must match enum members.
	        var rpcAddress = new RpcAddress(_serverCommunicator, $"{_gameId}/{nextPipe.Next}", (RequestPlacement)nextPipe.RequestPlacement, (HttpMethod)nextPipe.HttpMethod);
	        return await _requestConveyor.MakeRequest<TResponse>(
		        rpcAddress, request, new RequestExecutionParams(), JsonConvert.SerializeObject,
		        "application/json").ConfigureAwait(false);
        }
        
    }
}
