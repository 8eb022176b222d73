/*
 * Builds the full board state from a dictionary. Id, pin position, size and free-spin flag are
 * unboxed directly. Each nested question-mark and connector dictionary is then handed to that
 * item's own Deserialize. The main controllers take the result as their initial board or as a
 * replacement board.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using EventBus.Events.Data;

namespace BRITEVEX.SlotSnakes.Contracts
{
    public class SlotSnakeBoardData : IFastDeserializable
    {
        public int boardId;
        public int pinPosition;
        public int width;
        public int height;
        [CanBeNull] public SlotSnakeBoardQuestionMark[] questionMarks;
        [CanBeNull] public SlotSnakeBoardCellConnector[] cellConnectors;
        public bool freeSpinsStarted;

        public void Deserialize(IDictionary<string, object> data)
        {
            boardId = (int) data["boardId"];
            pinPosition = (int) data["pinPosition"];
            width = (int) data["width"];
            height = (int) data["height"];
            freeSpinsStarted = (bool) data["freeSpinsStarted"];

            // Both lists must arrive as dictionary arrays. An empty array gives an empty array
            // here, while a missing key or a null value throws.
            var jObjects = (IDictionary<string, object>[]) data["questionMarks"];
            questionMarks = new SlotSnakeBoardQuestionMark[jObjects.Length];
            for (var i = 0; i < jObjects.Length; i++)
            {
                var question = new SlotSnakeBoardQuestionMark();
                question.Deserialize(jObjects[i]);
                questionMarks[i] = question;
            }

            // Same pattern as above, and the input order is kept: index i here matches index i of
            // the source array.
            var cellConnectorsObj = (IDictionary<string, object>[]) data["cellConnectors"];
            cellConnectors = new SlotSnakeBoardCellConnector[cellConnectorsObj.Length];
            for (var i = 0; i < cellConnectorsObj.Length; i++)
            {
                var connector = new SlotSnakeBoardCellConnector();
                connector.Deserialize(cellConnectorsObj[i]);
                cellConnectors[i] = connector;
            }
        }
    }
}
