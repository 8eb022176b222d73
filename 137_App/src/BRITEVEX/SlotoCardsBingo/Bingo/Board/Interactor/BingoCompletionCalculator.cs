using System.Collections.Generic;
using System.Linq;
using BRITEVEX.SlotoCardsBingo.API.Model;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.Model;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Board.Interactor
{
    /// <summary>
    /// What the new state of a board adds to the old one: the cells collected since, and the combinations whose
    /// cells are all collected now (and were not before) with their reward still to collect. A board never seen
    /// before (no old state, or another board) counts every collected cell and completed combination.
    /// </summary>
    public class BingoCompletionCalculator : IBingoCompletionCalculator
    {
        public BingoBoardCompletion CalculateCompletion(BingoBoardState oldBoardState, BingoBoardState newBoardState)
        {
            if (newBoardState == null)
            {
                return new BingoBoardCompletion(new BingoCell[0], new BingoCombination[0]);
            }

            if (oldBoardState != null && oldBoardState.BoardId != newBoardState.BoardId)
            {
                oldBoardState = null;
            }

            var oldCollected = Collected(oldBoardState);
            var newCollected = Collected(newBoardState);
            var cards = newBoardState.Cells
                .Where(c => c.Status == BingoCardStatus.Active && !oldCollected.Contains(c.Id))
                .ToList();
            var combinations = newBoardState.Combinations
                .Where(c => c.Status == BingoCombinationStatus.Pending
                            && IsComplete(c, newCollected)
                            && !IsComplete(c, oldCollected))
                .ToList();
            return new BingoBoardCompletion(cards, combinations);
        }

        private static HashSet<int> Collected(BingoBoardState board) =>
            board == null
                ? new HashSet<int>()
                : new HashSet<int>(board.Cells.Where(c => c.Status == BingoCardStatus.Active).Select(c => c.Id));

        private static bool IsComplete(BingoCombination combination, HashSet<int> collected) =>
            combination.Info.CellIds.Count > 0 && combination.Info.CellIds.All(collected.Contains);
    }
}
