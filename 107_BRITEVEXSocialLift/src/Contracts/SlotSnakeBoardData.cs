/*
 * Carries a snake board's state and flattens it into a dictionary for the event bus. Each question
 * mark and each cell connector becomes its own nested dictionary in an array.
 */
using System.Collections.Generic;
using System.Linq;
using EventBus.Events.Data;

namespace BRITEVEX.SocialLift.Contracts
{
    public class SlotSnakeBoardData : IFastSerializable
    {
        public int boardId;
        public int pinPosition;
        public int width;
        public int height;
        public SlotSnakeBoardQuestionMark[] questionMarks;
        public SlotSnakeBoardCellConnector[] cellConnectors;
        public bool freeSpinsStarted;

        public IDictionary<string, object> Serialize()
        {
            // questionMarks and cellConnectors must not be null, because Select throws on a null
            // source. The keys match the field names exactly.
            return new Dictionary<string, object>
            {
                { "boardId", boardId },
                { "pinPosition", pinPosition },
                { "width", width },
                { "height", height },
                {"freeSpinsStarted", freeSpinsStarted },
                { "questionMarks", questionMarks.Select(f => f.Serialize()).ToArray() },
                { "cellConnectors", cellConnectors.Select(f => f.Serialize()).ToArray() }
            };
        }
    }
}
