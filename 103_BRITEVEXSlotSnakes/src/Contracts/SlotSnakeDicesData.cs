/*
 * Reads two dice results and their total from a dictionary, all unboxed as int.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SlotSnakes.Contracts
{
    public class SlotSnakeDicesData : IFastDeserializable
    {
        public int firstDiceResult;
        public int secondDiceResult;
        public int total;

        public void Deserialize(IDictionary<string, object> data)
        {
            firstDiceResult = (int) data["firstDiceResult"];
            secondDiceResult = (int) data["secondDiceResult"];
            // The total is taken as sent; it is not summed from the two results here.
            total = (int) data["total"];
        }
    }
}
