/*
 * Wraps the server call that returns momentum info. The constructor builds a communicator from a
 * configuration key and fixes one RPC address for the info endpoint. GetInfo then sends a request
 * that carries the session and user ids through the request conveyor and returns the task of the
 * resulting DTO.
 */
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Dashes.Momentum.Api.Dto;

namespace BRITEVEX.Dashes.Momentum.Api
{
    public class DashesMomentumApi
    {        
        public const string InfoEndpoint = "info";
        
        private readonly RpcAddress _infoRpc;
        
        private readonly IGameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;

        public DashesMomentumApi(IGameSession gameSession, IRequestConveyor requestConveyor,
            IServerCommunicatorBuilder builder)
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
            
            var communicator = builder.Build("stage_data:dashes_momentum_service_path", 
                ServerCommunicatorType.OldMomentum);

            // The endpoint name goes in the URL and the request is sent as POST.
            _infoRpc = new RpcAddress(communicator, InfoEndpoint, RequestPlacement.Url, HttpMethod.Post);
        }

        public Task<DashesMomentumInfoDto> GetInfo()
        {
            // Body is handed over as a delegate, so the ids are read from the session whenever the
            // conveyor asks for the body, not when GetInfo is called.
            object Body() => new UniformRequest()
                .WithSessionIdCamelCase(_gameSession.SessionId)
                .WithUserIdCamelCase(_gameSession.UserId);
            
            return _requestConveyor.MakeRequest<DashesMomentumInfoDto>(_infoRpc, Body,
                new RequestExecutionParams(true));
        }
    }
}
