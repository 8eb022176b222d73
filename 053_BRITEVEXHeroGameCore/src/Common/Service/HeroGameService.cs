/*
 * Sends two hero requests to the server through the request conveyor: one fetches the user's
 * heroes and the other activates one hero. Each request carries the session's user and session
 * ids, and activation adds the hero id. Both calls answer with HeroesDto; the loader passes the
 * GetHeroes result to the model builder.
 */
using System;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Session;
using BRITEVEX.HeroGameCore.Common.Service.Dto;

namespace BRITEVEX.HeroGameCore.Common.Service
{
    internal class HeroGameService : IHeroGameService
    {
        public HeroGameService(IGameSession gameSession, IRequestConveyor requestConveyor)
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
        }

        public Task<HeroesDto> GetHeroes()
        {
            // The request is built inside a delegate, so the session's ids are read when the
            // conveyor invokes it rather than when GetHeroes is called.
            Func<object> requestAccessor = () => new UniformRequest()
                .WithUserIdUnderscore(_gameSession.UserId)
                .WithSessionIdUnderscore(_gameSession.SessionId);

            return _requestConveyor.MakeRequest<HeroesDto>(GetHeroesRpc, requestAccessor, new RequestExecutionParams(true),
                null, "application/x-www-form-urlencoded");
        }

        public Task<HeroesDto> ActivateHero(int heroId)
        {
            Func<object> requestAccessor = () => new UniformRequest()
                .WithUserIdUnderscore(_gameSession.UserId)
                .WithSessionIdUnderscore(_gameSession.SessionId)
                .WithField("heroId", heroId);

            return _requestConveyor.MakeRequest<HeroesDto>(ActivateHeroRpc, requestAccessor, new RequestExecutionParams(false),
                null, "application/x-www-form-urlencoded");
        }

        /// <summary>
        /// The hero list is a GET to the user endpoint and activation is a POST to activateHero,
        /// yet both place their fields in the URL query.
        /// </summary>
        private static readonly RpcAddress GetHeroesRpc = new RpcAddress(ServerCommunicator.Heroes, "user", RequestPlacement.UrlQuery, HttpMethod.Get);
        private static readonly RpcAddress ActivateHeroRpc = new RpcAddress(ServerCommunicator.Heroes, "activateHero", RequestPlacement.UrlQuery, HttpMethod.Post);

        private readonly IGameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;
    }
}
