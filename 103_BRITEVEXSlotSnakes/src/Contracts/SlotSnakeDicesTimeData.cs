/*
 * Reads a single int, timeToRollInSec, from a dictionary. A missing key or a non-int value throws.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SlotSnakes.Contracts
{
    public class SlotSnakeDicesTimeData : IFastDeserializable
    {
        public int timeToRollInSec;

        public void Deserialize(IDictionary<string, object> data)
        {
            timeToRollInSec = (int) data["timeToRollInSec"];
        }
    }
}
