/*
 * Calls the hero server endpoints for the current session: GetHeroes fetches the user's heroes and
 * ActivateHero posts one hero id. Both build a form-encoded body holding the user and session ids,
 * send it through the request conveyor and wrap the call in execution strategies that turn
 * failures into a fallback result. ActivateHero also records API errors whose code
 * HeroActivationException supports and, once the call finishes, throws that exception for the hero
 * instead of returning.
 */
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;
using SF.Common.Utils;
using BRITEVEX.Contracts.Session;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using System.Threading.Tasks;
using ApiCommunication.Exceptions;
using Core.Utils;
using BRITEVEX.PuzzleCardGame.HeroGame.Common.Service.Dto;
using Monosyne.Ext;

namespace BRITEVEX.PuzzleCardGame.HeroGame.Common.Service
{
    internal class HeroGameService : IHeroGameService
    {
        /// <summary>
        /// GET on the "user" route of the Heroes communicator, sent to the game server.
        /// </summary>
        private static readonly RpcAddress GetHeroesRpc = new RpcAddress(
            ServerCommunicator.Heroes, 
            "user", 
            RequestPlacement.GameServer, 
            HttpMethod.Get);
        
        private static readonly RpcAddress ActivateHeroRpc = new RpcAddress(
            ServerCommunicator.Heroes, 
            "activateHero", 
            RequestPlacement.GameServer,
            HttpMethod.Post);

        public HeroGameService(IGameSession gameSession, IRequestConveyor requestConveyor, IExecutionStrategies executionStrategies)
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
            _executionStrategies = executionStrategies;
        }
        
        public Task<HeroesDto> GetHeroes()
        {
            // Passed as a function, so the user and session ids are read whenever the conveyor
            // calls it to form content, not when MakeRequest runs.
            object FormContentFunction() => new UniformRequest()
                .WithUserIdUnderscore(_gameSession.UserId)
                .WithSessionIdUnderscore(_gameSession.SessionId);
            
            var request = _requestConveyor.MakeRequest<HeroesDto>(
                GetHeroesRpc, 
                FormContentFunction, 
                new RequestExecutionParams(true),
                null,
                "application/x-www-form-urlencoded");
            
            // Each With wraps the call in one more strategy, so an ApiResponseException or a
            // recoverable exception yields a fallback value, null for the latter, instead of
            // reaching the caller.
            return Exec.AsyncBlock(() => request)
                .With(func => _executionStrategies.ReturnOnException<ApiResponseException, HeroesDto>(func))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, null))
                .Build();
        }

        public async Task<HeroesDto> ActivateHero(int heroId)
        {
            object FormContentFunction() => new UniformRequest()
                .WithUserIdUnderscore(_gameSession.UserId)
                .WithSessionIdUnderscore(_gameSession.SessionId)
                .WithField("heroId", heroId);
            
            var request = _requestConveyor.MakeRequest<HeroesDto>(
                ActivateHeroRpc, 
                FormContentFunction, 
                new RequestExecutionParams(false),
                null,
                "application/x-www-form-urlencoded");

 
            // Set only by the first strategy's handler; non-null afterwards means the server
            // answered with a supported activation error code.
            ApiResponseException apiException = null;
            // The handler records only exceptions passing IsSupportedCode; the later strategies
            // turn other API errors and recoverable failures into a null result.
            var result = await Exec.AsyncBlock(() => request)
                .With(func => _executionStrategies.ExecuteOnException<ApiResponseException, HeroesDto>(
                    func,
                    ex =>
                    {
                        apiException = ex;                        
                        return TaskUtils.CompletedTask;
                    }, 
                    ex => HeroActivationException.IsSupportedCode(ex.ErrorCode)))
                .With(func => _executionStrategies.ReturnOnException<ApiResponseException, HeroesDto>(
                    func,
                    null))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, null))
                .Build();

            // Thrown after the strategies finish, so a supported code reaches the caller as an
            // exception rather than as null; for example code -102 while activating hero 7 throws
            // HeroActivationException with HeroId 7.
            if (apiException != null)
            {
                throw new HeroActivationException(heroId); 
            }

            // Null when an API error or a recoverable failure was absorbed by the strategies.
            return result;
        }

        private readonly IGameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;
        private readonly IExecutionStrategies _executionStrategies;
    }
}
