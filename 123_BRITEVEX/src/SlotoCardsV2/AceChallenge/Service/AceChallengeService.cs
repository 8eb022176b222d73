/*
 * Fetches the Ace challenge configuration for one album from the server. GetChallengeConfig wraps
 * GetChallengeConfigInternal in an execution block with two exception strategies.
 * GetChallengeConfigInternal posts a form-encoded request through the request conveyor, carrying
 * the user and session ids from the game session, and the reply is read into an AceChallengeDto.
 */
using System;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Exceptions;
using ApiCommunication.Network;
using Core.Http;
using Core.Utils;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;
using SF.Common.Utils;
using BRITEVEX.Contracts.Session;
using BRITEVEX.SlotoCardsV2.AceChallenge.Service.Dto;

namespace BRITEVEX.SlotoCardsV2.AceChallenge.Service
{
    public class AceChallengeService : IAceChallengeService
    {
        private readonly IRequestConveyor _requestConveyor;
        private readonly IGameSession _gameSession;
        private readonly IExecutionStrategies _executionStrategies;

        public AceChallengeService(IRequestConveyor requestConveyor, IGameSession gameSession, IExecutionStrategies executionStrategies)
        {
            _requestConveyor = requestConveyor;
            _gameSession = gameSession;
            _executionStrategies = executionStrategies;
        }
        
        public Task<AceChallengeDto> GetChallengeConfig(int albumId)
        {
            // Both strategies are given null as their return value for the exceptions they handle,
            // so callers should check the result for null.
            return Exec
                .AsyncBlock<AceChallengeDto>(() => GetChallengeConfigInternal(albumId))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, null))
                .With(func => _executionStrategies.ReturnOnException<ApiResponseException, AceChallengeDto>(func, null))
                .Build();
        }

        private Task<AceChallengeDto> GetChallengeConfigInternal(int albumId)
        {
            var request = new RpcAddress(ServerCommunicator.AceMachine, $"challenge/{albumId}", RequestPlacement.Body,HttpMethod.Post);
            // The body is built inside a lambda, so the user and session ids are read from the
            // session when the conveyor invokes it, not when the address is created.
            Func<object> requestDataFunc = () => new UniformRequest().WithUserIdUnderscore(_gameSession.UserId).WithSessionIdUnderscore(_gameSession.SessionId);
            return  _requestConveyor.MakeRequest<AceChallengeDto>(request, requestDataFunc, 
                new RequestExecutionParams(true,true) , null, "application/x-www-form-urlencoded");
        }
    }
}
