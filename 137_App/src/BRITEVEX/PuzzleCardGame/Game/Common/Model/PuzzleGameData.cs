using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.PuzzleCardGame.Game.Common.Model
{
    /// <summary>
    /// A state of the puzzle game as the server gives it: the items (all of them, or the picked ones after a pick),
    /// the combinations and the game info.
    /// </summary>
    public class PuzzleGameData
    {
        public PuzzleGameData(IEnumerable<PuzzleGameItem> items, IEnumerable<PuzzleGameCombination> combinations, PuzzleGameInfo info)
        {
            Items = items.ToArray();
            Combinations = combinations.ToArray();
            Info = info;
        }

        public IReadOnlyList<PuzzleGameItem> Items { get; }
        public IReadOnlyList<PuzzleGameCombination> Combinations { get; }
        public PuzzleGameInfo Info { get; }
    }
}
