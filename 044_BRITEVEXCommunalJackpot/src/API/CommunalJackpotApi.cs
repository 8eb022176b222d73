/*
 * Exposes three calls to the communal jackpot service: jackpot info by type, a mini-game's info,
 * and playing a mini-game. Each call builds an address relative to one HTTP communicator created
 * in the constructor. It pairs that address with a request factory that stamps the current session
 * and user IDs. Both go to the request conveyor, which returns the typed response task.
 */
using System;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.API.Infra.Exceptions;
using ApiCommunication.Network;
using SF.Common.Dal.Model.UniformRequest;
using Core.Http;
using BRITEVEX.CommunalJackpot.Dto;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.CurrencyExchange;
using BRITEVEX.Contracts.Session;

namespace BRITEVEX.CommunalJackpot.API
{
    public class CommunalJackpotApi : ICommunalJackpotApi
    {
        private readonly IRequestConveyor _requestConveyor;
        private readonly IGameSession _gameSession;
        private readonly ApiCommunication.API.Infra.Communicators.IServerCommunicator _communalJackpotCommunicator;

        public CommunalJackpotApi(IRequestConveyor requestConveyor, IGameSession gameSession, IServerCommunicatorBuilder communicatorBuilder)
        {
            _requestConveyor = requestConveyor;
            _gameSession = gameSession;
            // The communicator is built once per instance from a configuration key, so all three
            // calls share the same base path and transport.
            _communalJackpotCommunicator = communicatorBuilder.Build("stage_data:communal_jackpot_service_path", ServerCommunicatorType.Http);
        }

        public Task<CommunalJackpotInfoDto> GetJackpotInfo(string jackpotType)
        {
            Func<object> createRequest = CreateRequest();
            
            // The jackpot type becomes the leading path segment, so a type "daily" is sent to
            // "daily/info".
            var rpcAddress = new RpcAddress(_communalJackpotCommunicator, $"{jackpotType}/info", 
                RequestPlacement.BODY);
            
            return _requestConveyor.MakeRequest<CommunalJackpotInfoDto>(
                rpcAddress,
                createRequest,
                new RequestExecutionParams(true));
        }
        
        public Task<CommunalJackpotMiniGameInfoDto> GetMiniGameInfo(string gameId)
        {
            Func<object> createRequest = CreateRequest();
            
            var rpcAddress = new RpcAddress(_communalJackpotCommunicator, $"game/{gameId}", 
                RequestPlacement.BODY);
            
            return _requestConveyor.MakeRequest<CommunalJackpotMiniGameInfoDto>(
                rpcAddress,
                createRequest,
                new RequestExecutionParams(true));
        }

        public Task<CommunalJackpotMiniGameResultDto> PlayMiniGame(string gameId)
        {
            Func<object> createRequest = CreateRequest();
            
            // Only this call names an HTTP method explicitly, making play a POST to
            // "game/{gameId}/play".
            var rpcAddress = new RpcAddress(_communalJackpotCommunicator, $"game/{gameId}/play", 
                RequestPlacement.BODY, HttpMethod.Post);
            
            return _requestConveyor.MakeRequest<CommunalJackpotMiniGameResultDto>(
                rpcAddress,
                createRequest,
                new RequestExecutionParams(true));
        }
        
        /// <summary>
        /// Returns a factory rather than a built request, so the session and user IDs are read from
        /// the game session whenever the conveyor invokes it, not when the calling method starts.
        /// </summary>
        private Func<object> CreateRequest()
        {
            return () => new UniformRequest()
                .WithSessionIdCamelCase(_gameSession.SessionId)
                .WithUserIdCamelCase(_gameSession.UserId);
        }
    }
}
