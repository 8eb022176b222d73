/*
 * Carries a machine id and state key for a prize-pool request, read from and written to a flat
 * dictionary keyed by the field names.
 */
namespace BRITEVEX.SlotoBossSocialBonus.Contracts
{
    using System.Collections.Generic;

    using global::EventBus.Events.Data;

    public class RequestPrizePoolDto : IFastSerializable, IFastDeserializable
    {
        public int MachineId;
        public string StateKey;

        public void Deserialize(IDictionary<string, object> data)
        {
            // These are unboxing casts, so a missing key or a value boxed as anything other than
            // exactly int or string throws instead of defaulting.
            this.MachineId = (int)data["MachineId"];
            this.StateKey = (string)data["StateKey"];
        }

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object> { { "MachineId", this.MachineId }, { "StateKey", this.StateKey }};
        }
    }
}
