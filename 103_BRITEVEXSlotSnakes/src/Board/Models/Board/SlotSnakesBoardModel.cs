/*
 * Holds one snakes-and-ladders board as SlotSnakesBoardModelBuilder builds it: its id, its width
 * and height in cells, the pawn position, question marks, ladder and snake connectors, and whether
 * free spins have started.
 */
using Monosyne;
using BRITEVEX.SlotSnakes.Contracts;
using System.Collections.Generic;

namespace BRITEVEX.SlotSnakes.Board.Models.Board
{
    public class SlotSnakesBoardModel
    {
        public readonly int BoardId;
        /// <summary>
        /// Only PawnPosition and FreeSpinsStarted can be reassigned after construction; every other
        /// field is readonly.
        /// </summary>
        public int PawnPosition;
        public readonly Size Size;

        public readonly SlotSnakeBoardQuestionMark[] QuestionMarks;
        public readonly List<SlotSnakeBoardCellConnector> Snakes;
        public readonly List<SlotSnakeBoardCellConnector> Ladders;
        public bool FreeSpinsStarted;

        public SlotSnakesBoardModel(int boardId, int pawnPosition, Size size, SlotSnakeBoardQuestionMark[] questionMarks, List<SlotSnakeBoardCellConnector> snakes, List<SlotSnakeBoardCellConnector> ladders, bool freeSpinsStarted)
        {
            BoardId = boardId;
            PawnPosition = pawnPosition;
            Size = size;
            QuestionMarks = questionMarks;
            Snakes = snakes;
            Ladders = ladders;
            FreeSpinsStarted = freeSpinsStarted;
        }
    }
}
