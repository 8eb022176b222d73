/*
 * Reads one bool from the "isFreeSpinsStarted" key. The main controller passes it on to the timer
 * and board controllers.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SlotSnakes.Contracts
{
    public class SlotSnakeFreeSpinStartedData : IFastDeserializable
    {
        public bool isFreeSpinsStarted;

        public void Deserialize(IDictionary<string, object> data)
        {
            isFreeSpinsStarted = (bool) data["isFreeSpinsStarted"];
        }
    }
}
