/*
 * Reports a pin move from one position to another, with the connector used and the current
 * question marks, each serialized as nested dictionaries.
 */
using System.Linq;
using EventBus.Events.Data;
using System.Collections.Generic;

namespace BRITEVEX.SocialLift.Contracts
{
    public class SlotSnakePinUpdatedData:IFastSerializable
    {
        public int previousPinPosition;
        public int newPinPosition;
        public SlotSnakeBoardCellConnector connector;
        public SlotSnakeBoardQuestionMark[] questionMarks;

        public IDictionary<string, object> Serialize()
        {
            // connector and questionMarks must not be null: calling Serialize on a null connector
            // throws, and so does Select on a null array.
            return new Dictionary<string, object>
            {
                { "previousPinPosition", previousPinPosition },
                { "newPinPosition", newPinPosition },
                { "connector", connector.Serialize() },
                { "questionMarks", questionMarks.Select(f => f.Serialize()).ToArray() },
            };
        }


    }
}
