/*
 * Carries a machine id over the event bus as a one-key dictionary: Serialize writes it under
 * "machineId" and Deserialize reads it back by unboxing, so the stored value must be a boxed int.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.MfeSlot.Contracts
{
    public class MfeMachineSkuData : IFastDeserializable, IFastSerializable
    {
        public int machineId;
        public void Deserialize(IDictionary<string, object> data)
        {
            machineId = (int)data["machineId"];
        }

        public IDictionary<string, object> Serialize()
        {
            var res = new Dictionary<string, object>();
            res["machineId"] = machineId;
            return res;
        }
    }
}
