using BRITEVEX.SlotoCardsBingo.Bingo.Common.Model;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Board.Interactor
{
    /// <summary>
    /// Interface of the class performing calculation of
    /// diff in bingo board state.
    /// </summary>
    public interface IBingoCompletionCalculator
    {
        /// <summary>
        /// The old board state comes first and the new one second; swapping them reverses the
        /// computed difference.
        /// </summary>
        BingoBoardCompletion CalculateCompletion(
            BingoBoardState oldBoardState,
            BingoBoardState newBoardState);
    }
}
