/*
 * Requests the user's stamp cards from the stamp endpoint through the request conveyor and
 * identifies the call with the current session's user id and session id.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.Contracts.Session;
using BRITEVEX.StampCards.Api;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.StampCards.Api.Dto;

namespace BRITEVEX.StampCards.API
{
    public class StampCardsApi : IStampCardsApi
    {
        /// <summary>
        /// Shared by all instances; it addresses the stamp method on the StampCards server
        /// communicator.
        /// </summary>
        private static readonly RpcAddress GetCardsRpc = new RpcAddress(ServerCommunicator.StampCards, "stamp");

        private readonly IGameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;

        public StampCardsApi(IGameSession gameSession, IRequestConveyor requestConveyor)
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
        }

        public Task<StampCardsGetCardsResponse> GetStampCards()
        {
            // Because this is a delegate, its body reads UserId and SessionId only when the
            // conveyor invokes it, not when GetStampCards is called.
            Func<object> request = () => new UniformRequest()
                .WithUserIdCamelCase(_gameSession.UserId)
                .WithSessionIdCamelCase(_gameSession.SessionId)
                .Fields;

            var response = _requestConveyor.MakeRequest<StampCardsGetCardsResponse>(GetCardsRpc, request, new RequestExecutionParams(true));
            return response;
        }
    }
}
