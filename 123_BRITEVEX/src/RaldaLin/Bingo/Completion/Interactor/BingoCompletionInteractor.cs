/*
 * Exposes the current board's completion, read from the bingo storage on each access without
 * holding any state of its own.
 */
using BRITEVEX.SlotoCardsBingo.Bingo.Common.Model;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.Storage;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Completion.Interactor
{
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
