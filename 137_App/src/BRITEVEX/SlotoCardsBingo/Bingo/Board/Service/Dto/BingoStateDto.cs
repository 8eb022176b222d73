using System;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Board.Service.Dto
{
    /// <summary>
    /// The bingo server's answer to the state call: the player's boards, each with its rows of cells and its
    /// combinations.
    /// </summary>
    public class BingoStateDto
    {
        public BoardDto[] boards;

        public class BoardDto
        {
            public string boardId;
            public DateTime startAt;
            public DateTime endAt;
            public bool isNew;
            public double specialPrize;
            public CellDto[][] rows;
            public CombinationDto[] combinations;
        }

        public class CellDto
        {
            public int id;
            public int cardId;
            public int albumId;
            /// <summary>"ACTIVE" once the player holds the card.</summary>
            public string status;
        }

        public class CombinationDto
        {
            public string combinationId;
            /// <summary>ROW, COLUMN, DIAGONAL, FULL, or another name for a special shape.</summary>
            public string type;
            public bool isSpecial;
            /// <summary>"COLLECTED" once its reward was collected.</summary>
            public string status;
            public int[] cells;
            public double coins;
        }
    }
}
