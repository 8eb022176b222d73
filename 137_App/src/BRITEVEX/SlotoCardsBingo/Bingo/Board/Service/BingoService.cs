/*
 * Talks to the bingo endpoint through the request conveyor: a GET for the player's boards and a
 * POST accepting one board by id, both carrying the player's user and session ids in the body.
 */
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Session;
using BRITEVEX.SlotoCardsBingo.Bingo.Board.Service.Dto;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Board.Service
{
    /// <summary>
    /// The bingo server ("stage_data:sloto_cards_bingo_service_path"): the player's boards, and the acceptance of a
    /// new board.
    /// </summary>
    public class BingoService : IBingoService
    {
        /// <summary>
        /// Both addresses are static and shared by every instance; only the request body changes
        /// per call.
        /// </summary>
        private static readonly RpcAddress GetStateRpc =
            new RpcAddress(ServerCommunicator.SlotoCardsBingo, "state", RequestPlacement.Body, HttpMethod.Get);

        private static readonly RpcAddress AcceptNewBoardRpc =
            new RpcAddress(ServerCommunicator.SlotoCardsBingo, "accept", RequestPlacement.Body, HttpMethod.Post);

        private readonly IGameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;

        public BingoService(IGameSession gameSession, IRequestConveyor requestConveyor)
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
        }

        public Task<BingoStateDto> GetBingoState() =>
            _requestConveyor.MakeRequest<BingoStateDto>(GetStateRpc, () => Session(), new RequestExecutionParams(true));

        /// <summary>
        /// The answer is read as a plain object and dropped, so callers learn only when the request
        /// ended.
        /// </summary>
        public Task AcceptNewBoard(string boardId) =>
            _requestConveyor.MakeRequest<object>(AcceptNewBoardRpc, () => Session().WithField("boardId", boardId),
                new RequestExecutionParams(false));

        /// <summary>
        /// A new request is built on every call, reading the session's ids at that time, so a
        /// changed session is picked up.
        /// </summary>
        private UniformRequest Session() => new UniformRequest()
            .WithUserIdUnderscore(_gameSession.UserId)
            .WithSessionIdUnderscore(_gameSession.SessionId);
    }
}
