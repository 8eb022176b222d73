/*
 * Fetches an album's challenge state from the shiny collectibles server, sending the user and
 * session ids in a form-encoded request.
 */
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Session;
using BRITEVEX.ShinyChallenge.Common.Service.Dto;
using System.Threading.Tasks;
using System;
using Core.Http;

namespace BRITEVEX.ShinyChallenge.Common.Service
{
    internal class ShinyChallengeService : IShinyChallengeService
    {
        private readonly IRequestConveyor _requestConveyor;
        private readonly IGameSession _gameSession;

        public ShinyChallengeService(
            IRequestConveyor requestConveyor,
            IGameSession gameSession
        ) {
            _requestConveyor = requestConveyor;
            _gameSession = gameSession;
        }

        public Task<ShinyChallengeStateDto> GetShinyChallengeState(int albumId) {
            // The address is rebuilt on each call because the album id is part of the URL path;
            // for example, album 12 requests challenge/12.
            RpcAddress rpc = new RpcAddress(
                ServerCommunicator.CollectiblesShiny,
                $"challenge/{albumId}",
                RequestPlacement.URLPath,
                HttpMethod.GET
            );

            // Session values are read inside the delegate, so they reflect the game session at the
            // moment the conveyor invokes it.
            Func<object> requestObject = () => new UniformRequest()
                .WithUserIdUnderscore(_gameSession.UserId)
                .WithSessionIdUnderscore(_gameSession.SessionId);

            return _requestConveyor.MakeRequest<ShinyChallengeStateDto>(rpc, requestObject, new RequestExecutionParams(true), null, "application/x-www-form-urlencoded");
        }
    }
}
