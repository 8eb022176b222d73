/*
 * Reads one board connector (start cell, end cell and type string) from a dictionary.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SlotSnakes.Contracts
{
    public class SlotSnakeBoardCellConnector : IFastDeserializable
    {
        public int startCell;
        public int endCell;
        public string connectorType;

        /// <summary>
        /// Each value is unboxed directly, so a missing key or a value boxed as another type
        /// throws.
        /// </summary>
        public void Deserialize(IDictionary<string, object> data)
        {
            startCell = (int) data["startCell"];
            endCell = (int) data["endCell"];
            connectorType = (string) data["connectorType"];
        }
    }
}
