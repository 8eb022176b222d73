using BRITEVEX.RaldaLin.Bingo.Common.Model;
using BRITEVEX.RaldaLin.Bingo.Common.Storage;

namespace BRITEVEX.RaldaLin.Bingo.Completion.Interactor
{
    /// <summary>
    /// Gives access to the completion stored for the current board.
    /// </summary>
    public class BingoCompletionInteractor : IBingoCompletionInteractor
    {
        private readonly IBingoStorage _bingoStorage;

        public BingoCompletionInteractor(IBingoStorage bingoStorage)
        {
            _bingoStorage = bingoStorage;
        }
        
        public BingoBoardCompletion CurrentCompletion => _bingoStorage.CurrentBoardCompletion;
    }
}
