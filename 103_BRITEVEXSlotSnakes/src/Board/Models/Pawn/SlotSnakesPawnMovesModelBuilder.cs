/*
 * Converts a pin-move update into a BoardMovesModel that holds the previous position, the number
 * of cells moved and the end cell of any connector landed on. Moves that go nowhere or start off
 * the board yield BoardMovesModel.Empty.
 */
using System;
using System.Diagnostics;
using BRITEVEX.BoardGame.API.Model;
using BRITEVEX.SlotSnakes.Contracts;
using BRITEVEX.SlotSnakes.Board.Models.Board;
using BRITEVEX.BoardGame.API.Model.Reward;
using XLog;


namespace BRITEVEX.SlotSnakes.Board.Models.Pawn
{
    public class SlotSnakesPawnMovesModelBuilder
    {
        private static readonly Logger Log = XLog.LogManager.Default.GetLogger(nameof(SlotSnakesPawnMovesModelBuilder));

        public BoardMovesModel Build(SlotSnakePinUpdatedData pinUpdatedData, SlotSnakesBoardModel boardModel)
        {
            if (pinUpdatedData.previousPinPosition == pinUpdatedData.newPinPosition)
            {
                Log.Warn("Previous and new position is equal.");
                return BoardMovesModel.Empty;
            }
            var cellCount = boardModel.Size.Width * boardModel.Size.Height;
            // A target past the last cell is clamped to it. On a 100-cell board, a move from 5 to
            // 104 becomes 5 to 100, a move of 95.
            var newPosition = pinUpdatedData.newPinPosition > cellCount ? cellCount : pinUpdatedData.newPinPosition;

            // The lower-bound check reads the raw new position; the clamp above has already dealt
            // with the upper bound.
            if (pinUpdatedData.previousPinPosition > cellCount || pinUpdatedData.previousPinPosition < 1 || pinUpdatedData.newPinPosition < 1)
            {
                Log.Warn("Previous position is outside board");
                return BoardMovesModel.Empty;
            }

            var connectorsPositions = Array.Empty<int>();
            if (pinUpdatedData.connector.connectorType != string.Empty)
            {
                // A connector with a non-empty type adds its end cell as the only connector
                // position; otherwise the array stays empty.
                connectorsPositions = new int[] { pinUpdatedData.connector.endCell };
            }

            return new BoardMovesModel(pinUpdatedData.previousPinPosition,0, newPosition- pinUpdatedData.previousPinPosition, connectorsPositions, BoardRewardsListModel.Empty, 0,0,string.Empty,false);

        }

        [Conditional("DEV_BUILD")]
        private static void StopInDebug()
        {
            if (Debugger.IsAttached)
            {
                Debugger.Break();
            }
        }
    }
}
