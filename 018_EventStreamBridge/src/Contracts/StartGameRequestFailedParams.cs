/*
 * Reads the MachineId of a failed start-game request; the key is required and must be a boxed int.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace EventStreamBridge.Contracts
{
    public class StartGameRequestFailedParams : IFastDeserializable
    {
        public int MachineId;

        public void Deserialize(IDictionary<string, object> data)
        {
            MachineId = (int)data["MachineId"];
        }
    }
}
