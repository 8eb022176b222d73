/*
 * Reads the machine-tracking request payload from a dictionary; all three keys are required, and
 * MachineId must be a boxed int, since unboxing a long throws InvalidCastException.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace EventStreamBridge.Contracts
{
    public class EventStreamMachineTrackingEventDto : IFastDeserializable
    {
        public string MachineFeatureName;
        public int MachineId;
        public string Data;

        public void Deserialize(IDictionary<string, object> data)
        {
            MachineFeatureName = (string)data["MachineFeatureName"];
            MachineId = (int)data["MachineId"];
            Data = (string)data["Data"];
        }
    }
}
