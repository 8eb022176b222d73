/*
 * Pairs a board item with its optional pick result; the cell view replays the result when it is
 * present and otherwise resets by item kind.
 */
using BRITEVEX.PuzzleCardGame.Game.Common.Model;

namespace BRITEVEX.PuzzleCardGame.Game.Minigame.View
{
    public class PuzzleMinigameCellViewData
    {
        public PuzzleMinigameCellViewData(PuzzleGameItem info, PuzzleGamePickResultViewData pickViewData)
        {
            Item = info;
            PickViewData = pickViewData;
        }

        public PuzzleGameItem Item { get; }

        public PuzzleGamePickResultViewData PickViewData { get; }
    }
}
