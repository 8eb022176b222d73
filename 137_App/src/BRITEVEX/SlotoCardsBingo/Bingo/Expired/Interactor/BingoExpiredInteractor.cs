/*
 * Sends the accept call for the board the bingo storage currently holds, identified by its board
 * id.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsBingo.Bingo.Board.Service;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.Storage;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Expired.Interactor
{
    /// <summary>
    /// Tells the server the player has taken the new board shown.
    /// </summary>
    public class BingoExpiredInteractor : IBingoExpiredInteractor
    {
        private readonly IBingoService _service;
        private readonly IBingoStorage _storage;

        public BingoExpiredInteractor(IBingoService service, IBingoStorage storage)
        {
            _service = service;
            _storage = storage;
        }

        /// <summary>
        /// With no current board, no request is sent and an already completed task is returned, so
        /// BingoExpiredPresenter still reaches Complete.
        /// </summary>
        public Task AcceptNewBoard() =>
            _storage.CurrentBoard == null ? Task.CompletedTask : _service.AcceptNewBoard(_storage.CurrentBoard.BoardId);
    }
}
