using System.Collections.Generic;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Common.Model
{
    /// <summary>
    /// What changed on a board since it was last seen: the cells newly collected and the combinations newly
    /// completed whose rewards wait to be collected.
    /// </summary>
    public class BingoBoardCompletion
    {
        public BingoBoardCompletion(IReadOnlyList<BingoCell> cards, IReadOnlyList<BingoCombination> combinations)
        {
            Cards = cards;
            Combinations = combinations;
        }

        public IReadOnlyList<BingoCell> Cards { get; }
        public IReadOnlyList<BingoCombination> Combinations { get; }
    }
}
