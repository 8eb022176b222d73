/*
 * Fetches the shiny mapping from the server as a POST with form-urlencoded content, sending the
 * session's user and session ids. The call is wrapped in an execution strategy whose fallback
 * argument is null.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using SF.Common.Dal.Communicators;
using SF.Common.Utils;
using BRITEVEX.Contracts.Session;
using ApiCommunication.API.Infra.Conveyor;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Service.Dto;
using Core.Http;

namespace BRITEVEX.SlotoCardsV2.Album.Shiny.Service
{
    internal class ShinyInfoService : IShinyInfoService
    {
        private readonly IExecutionStrategies _executionStrategies;
        private readonly IGameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;

        public ShinyInfoService(IExecutionStrategies executionStrategies, IGameSession gameSession, IRequestConveyor requestConveyor)
        {
            _executionStrategies = executionStrategies;
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
        }

        public async Task<ShinyInfoDto> GetShinyInfo()
        {
            var rpcAddress = new RpcAddress(ServerCommunicator.CollectiblesShiny, "mapping", RequestPlacement.Body, HttpMethod.Post);
            
            // The request goes through the conveyor inside an async block. The strategy added by
            // With receives null as its second argument, and a null result leads the provider to
            // skip caching.
            return await Core.Utils.Exec.AsyncBlock(() => _requestConveyor.MakeRequest<ShinyInfoDto>(rpcAddress, GetCommonRequestConfig(), new RequestExecutionParams(true), null, "application/x-www-form-urlencoded"))
                .With(func => _executionStrategies.ReturnOnRecoverableException<ShinyInfoDto>(func, null))
                .Build();
        }
        
        private System.Func<object> GetCommonRequestConfig()
        {
            // Returning a function defers reading UserId and SessionId until the conveyor invokes
            // it, rather than reading them when GetShinyInfo runs.
            return () =>
            {
                return new UniformRequest()
                    .WithUserIdUnderscore(_gameSession.UserId)
                    .WithSessionIdUnderscore(_gameSession.SessionId)
                    .Fields;
            };
        }
    }
}
