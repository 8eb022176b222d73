/*
 * Outgoing description of a link between two board cells, serialized as three entries whose keys
 * are the lower-case field names.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SocialLift.Contracts
{
    public class SlotSnakeBoardCellConnector : IFastSerializable
    {
        public int startCell;
        public int endCell;
        public string connectorType;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {nameof(startCell), startCell},
                {nameof(endCell), endCell},
                {nameof(connectorType), connectorType},
            };
        }
    }
}
