/*
 * Reads a request to start the slot flow from an event-bus dictionary; machineId and launchSource
 * are unboxed, so they must be boxed ints, and launchSourceAdditionalId must be a string or null.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.MfeSlot.Contracts
{
    public class MfeSlotTryStart : IFastDeserializable
    {
        public int machineId;
        public int launchSource;
        public string launchSourceAdditionalId;
        public void Deserialize(IDictionary<string, object> data)
        {
            machineId = (int)data["machineId"];
            launchSource = (int)data["launchSource"];
            launchSourceAdditionalId = (string) data["launchSourceAdditionalId"];
        }
    }
}
