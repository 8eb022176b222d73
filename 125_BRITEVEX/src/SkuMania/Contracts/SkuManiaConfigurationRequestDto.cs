/*
 * Reads the machine id of an event-bus configuration request from a dictionary keyed by field
 * name.
 */
namespace BRITEVEX.SkuMania.Contracts
{
    using System.Collections.Generic;
    using EventBus.Events.Data;

    public class SkuManiaConfigurationRequestDto : IFastDeserializable
    {
        public int MachineId;
        
        public void Deserialize(IDictionary<string, object> data)
        {
            // The unboxing cast needs the stored value to be exactly a boxed int; a boxed long
            // would throw.
            MachineId = (int)data[nameof(MachineId)];
        }
    }
}
