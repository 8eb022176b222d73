/*
 * Fetches the player's bingo boards with a single GET call, "indication", to the bingo server. The
 * call goes through the request conveyor, which returns the answer as a BingoIndicationDto.
 */
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Session;
using BRITEVEX.SlotoCardsBingo.Indication.Common.Service.Dto;

namespace BRITEVEX.SlotoCardsBingo.Indication.Common.Service
{
    /// <summary>
    /// The player's boards for the bingo indications (widget, lobby icon), from the bingo server.
    /// </summary>
    public class BingoIndicationService : IBingoIndicationService
    {
        /// <summary>
        /// Static, so every instance sends to the same address.
        /// </summary>
        private static readonly RpcAddress GetIndicationRpc =
            new RpcAddress(ServerCommunicator.SlotoCardsBingo, "indication", RequestPlacement.Body, HttpMethod.Get);

        private readonly IGameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;

        public BingoIndicationService(IGameSession gameSession, IRequestConveyor requestConveyor)
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
        }

        /// <summary>
        /// The request is built by a delegate, so the user and session ids are read from the
        /// session whenever the conveyor invokes it, not when this method is called.
        /// </summary>
        public Task<BingoIndicationDto> GetBingoIndicationState() =>
            _requestConveyor.MakeRequest<BingoIndicationDto>(GetIndicationRpc, () => new UniformRequest()
                .WithUserIdUnderscore(_gameSession.UserId)
                .WithSessionIdUnderscore(_gameSession.SessionId), new RequestExecutionParams(true));
    }
}
