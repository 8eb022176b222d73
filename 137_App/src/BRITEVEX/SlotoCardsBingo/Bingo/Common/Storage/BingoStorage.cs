using SF.Common;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.Model;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Common.Storage
{
    /// <summary>
    /// The last bingo state loaded, the board shown from it and what was completed on that board since it was
    /// shown before.
    /// </summary>
    public class BingoStorage : IBingoStorageMutator
    {
        private readonly ReactiveProperty<BingoState> _state = new ReactiveProperty<BingoState>();

        public IReadOnlyProperty<BingoState> State => _state;
        public BingoBoardState CurrentBoard { get; private set; }
        public BingoBoardCompletion CurrentBoardCompletion { get; private set; }

        public void SetState(BingoState state) => _state.Set(state);

        public void SetCurrentBoard(BingoBoardState board) => CurrentBoard = board;

        public void SetCurrentBoardCompletion(BingoBoardCompletion completion) => CurrentBoardCompletion = completion;
    }
}
