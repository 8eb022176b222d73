/*
 * Splits bingo storage into a read-only interface and a mutator that extends it, so one object can
 * be shared read-only; each Set method matches one getter.
 */
using SF.Common;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.Model;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.Service.Dto;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Common.Storage
{
    public interface IBingoStorage
    {
        IReadOnlyProperty<BingoState> State { get; }
        BingoBoardState CurrentBoard { get; }
        BingoBoardCompletion CurrentBoardCompletion { get; }
    }

    public interface IBingoStorageMutator : IBingoStorage
    {
        void SetState(BingoState state);
        void SetCurrentBoard(BingoBoardState board);
        void SetCurrentBoardCompletion(BingoBoardCompletion completion);
    }
}
