using System.Collections.Generic;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Common.Model
{
    /// <summary>
    /// One row of a board, its cells from left to right.
    /// </summary>
    public class BingoRowState
    {
        public BingoRowState(List<BingoCell> items)
        {
            Items = items;
        }

        public List<BingoCell> Items { get; }
    }
}
