/*
 * Turns received board data into a SlotSnakesBoardModel and keeps only connectors that fit the
 * board and point the right way. Cells are numbered from 1 to width*height. IsConnectorValid
 * checks each connector, and its connectorType string then sorts it into the ladder or snake list.
 * A pin position outside the board is only logged, and the model is still built with it.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Monosyne;
using BRITEVEX.SlotSnakes.Contracts;
using XLog;

namespace BRITEVEX.SlotSnakes.Board.Models.Board
{
    public class SlotSnakesBoardModelBuilder
    {
        private static readonly Logger Log = XLog.LogManager.Default.GetLogger(nameof(SlotSnakesBoardModelBuilder));

        public SlotSnakesBoardModel Build(SlotSnakeBoardData pinUpdatedData)
        {
            // Highest cell number; for example, a 10 by 10 board gives 100.
            var cellCount = pinUpdatedData.width * pinUpdatedData.height;

            var ladders = new List<SlotSnakeBoardCellConnector>();
            var snakes = new List<SlotSnakeBoardCellConnector>();

            foreach (var cellConnector in pinUpdatedData.cellConnectors)
            {
                if (!IsConnectorValid(cellConnector, cellCount))
                {
                    continue;
                }

                // IsConnectorValid has already rejected every type other than LADDER and SNAKE, so
                // each connector that reaches this point lands in exactly one list.
                if (cellConnector.connectorType == CellConnectorType.LADDER.ToString())
                {
                    ladders.Add(cellConnector);
                    continue;
                }
                else if (cellConnector.connectorType == CellConnectorType.SNAKE.ToString())
                {
                    snakes.Add(cellConnector);
                    continue;
                }
            }

            // Example: on a 100-cell board, pin 0 or pin 101 logs a warning, yet the value goes
            // into the model unchanged.
            if (pinUpdatedData.pinPosition > cellCount || pinUpdatedData.pinPosition < 1)
            {
                Log.Warn("Pin position is outside of the board");
            }

            return new SlotSnakesBoardModel(pinUpdatedData.boardId, pinUpdatedData.pinPosition, new Size(pinUpdatedData.width, pinUpdatedData.height), pinUpdatedData.questionMarks, snakes, ladders, pinUpdatedData.freeSpinsStarted);
        }

        /// <summary>
        /// Returns false, with a warning, in four cases: either end lies outside 1..cellsCount, a
        /// ladder starts above its end, a snake starts below its end, or the type is unknown. Equal
        /// start and end pass for both types, e.g. a ladder from 7 to 7.
        /// </summary>
        private bool IsConnectorValid(SlotSnakeBoardCellConnector connectorModel, int cellsCount)
        {
            if (connectorModel.startCell > cellsCount || connectorModel.endCell > cellsCount || connectorModel.startCell < 1 || connectorModel.endCell < 1)
            {
                Log.Warn("ConnectorModel has incorrect data");
                return false;
            }

            if (connectorModel.connectorType == CellConnectorType.LADDER.ToString())
            {
                if (connectorModel.startCell > connectorModel.endCell)
                {
                    Log.Warn("Start of ladder is more than end");
                    return false;
                }
            }
            else if (connectorModel.connectorType == CellConnectorType.SNAKE.ToString())
            {
                if (connectorModel.startCell < connectorModel.endCell)
                {
                    Log.Warn("Start of snake is less than end");
                    return false;
                }
            }
            else
            {
                Log.Warn($"connectorType:{connectorModel.connectorType} is not supported");
                return false;
            }

            return true;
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
