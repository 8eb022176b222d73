/*
 * Copies a board state from a server response into the contract board data. Build walks the
 * response's cell connectors and question marks and copies each one field by field into a new
 * contract object. It then wraps both arrays with the board's id, pin position, size and
 * free-spins flag. Each call builds its own lists, so nothing is shared between calls.
 */
using System.Collections.Generic;
using SF.Common.Logging;
using BRITEVEX.SocialLift.Api.Dtos.Response.Board;
using BRITEVEX.SocialLift.Contracts;
using XLog;
using SlotSnakeBoardCellConnector = BRITEVEX.SocialLift.Contracts.SlotSnakeBoardCellConnector;
using SlotSnakeBoardQuestionMark = BRITEVEX.SocialLift.Contracts.SlotSnakeBoardQuestionMark;

namespace BRITEVEX.SocialLift.Api.Models.Board
{
    public class SocialLiftBoardModelBuilder
    {
        private Logger Log
        {
            get { return LogManager.Default.GetLogger("SocialLiftBoardModelBuilder"); }
        }

        public SlotSnakeBoardData Build(SocialLiftBoardDto dto)
        {
            // A null response is logged and answered with the default value, so callers must be
            // ready for that result in place of a board.
            if (dto == null)
            {
                Log.Error(LogCategory.Feature, "Dto is null.");
                return default;
            }

            // Transforming cell connectors.
            var cellConnectors = new List<SlotSnakeBoardCellConnector>();
            // Connectors keep the order they had in the response. dto.boardState is read without a
            // null test, so it must be present.
            foreach (SocialLiftBoardCellConnector connector in dto.boardState.cellConnectors)
            {
                var cellConnector = new SlotSnakeBoardCellConnector
                {
                    connectorType = connector.connectorType,
                    startCell = connector.startCell,
                    endCell = connector.endCell
                };
                cellConnectors.Add(cellConnector);
            }

            // Transforming question marks.
            var questionMarks = new List<SlotSnakeBoardQuestionMark>();
            // Question marks are copied in response order, and only their level and position are
            // kept.
            foreach (SocialLiftBoardQuestionMark questionMark in dto.boardState.questionMarks)
            {
                var questionMarkData = new SlotSnakeBoardQuestionMark
                {
                    level = questionMark.level,
                    position = questionMark.position
                };
                questionMarks.Add(questionMarkData);
            }
            
            // Transforming the whole board.
            return new SlotSnakeBoardData
            {
                boardId = dto.boardState.boardId,
                pinPosition = dto.boardState.pinPosition,
                width = dto.boardState.width,
                height = dto.boardState.height,
                questionMarks = questionMarks.ToArray(),
                cellConnectors = cellConnectors.ToArray(),
                freeSpinsStarted = dto.boardState.freeSpinsStarted
            };
        }
    }
}
