/*
 * Shares BingoState and CurrentBoard with the info interactor and adds a per-cell IsSpecial check.
 */
using SF.Common;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.Model;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Board.Interactor
{
    public interface IBingoCardsInteractor
    {
        IReadOnlyProperty<BingoState> BingoState { get; }
        BingoBoardState CurrentBoard { get; }

        bool IsSpecial(BingoCell cell);
    }
}
