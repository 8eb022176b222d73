/*
 * Carries one flag, whether the bonus can be collected, across the event bus as a dictionary under
 * the key "canCollect".
 */
using EventBus.Events.Data;
using System.Collections.Generic;

namespace BRITEVEX.MfeSlot.Contracts
{
    public class UserBonusMfeSlotSkuStartCollecting : IFastSerializable, IFastDeserializable
    {
        public bool canCollect;

        public void Deserialize(IDictionary<string, object> data)
        {
            // The cast fails if the value is not a boxed bool; Serialize writes the same key, so a
            // round trip matches.
            canCollect = (bool)data["canCollect"];
        }

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {"canCollect", canCollect}
            };
        }
    }
}
