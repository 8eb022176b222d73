using System;
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Common.Model
{
    /// <summary>
    /// One board: its grid of cells, its combinations and prizes, when it runs, and whether the player has yet to
    /// accept it as a new board.
    /// </summary>
    public class BingoBoardState
    {
        public BingoBoardState(string boardId, DateTime startAt, DateTime endAt, bool isNew, double specialPrize,
            List<BingoRowState> rows, IReadOnlyList<BingoCombination> combinations)
        {
            BoardId = boardId;
            StartAt = startAt;
            EndAt = endAt;
            IsNew = isNew;
            SpecialPrize = specialPrize;
            Rows = rows;
            Combinations = combinations;
            Size = new BoardSize(rows.Count, rows.Count == 0 ? 0 : rows.Max(r => r.Items.Count));
        }

        public string BoardId { get; }
        public DateTime StartAt { get; }
        public DateTime EndAt { get; }
        public bool IsNew { get; }
        public double SpecialPrize { get; }
        public List<BingoRowState> Rows { get; }
        public IReadOnlyList<BingoCombination> Combinations { get; }
        public BoardSize Size { get; }

        public IEnumerable<BingoCell> Cells => Rows.SelectMany(r => r.Items);
    }
}
