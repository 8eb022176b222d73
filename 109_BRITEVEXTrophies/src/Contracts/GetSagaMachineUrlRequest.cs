/*
 * Carries a machine id, kept as a string, over the event bus as a one-entry dictionary under the
 * key "MachineId". Deserialize reads that entry back by a direct cast.
 */
using EventBus.Events.Data;
using System.Collections.Generic;

namespace BRITEVEX.Trophies.Contracts
{
    public class GetSagaMachineUrlRequest : IFastDeserializable, IFastSerializable
    {
        public string MachineId;

        public void Deserialize(IDictionary<string, object> data)
        {
            // Casting to string throws if the value is not a string; a null value gives a null
            // MachineId.
            MachineId = (string)data["MachineId"];
        }

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                { "MachineId", MachineId }
            };
        }
    }
}
