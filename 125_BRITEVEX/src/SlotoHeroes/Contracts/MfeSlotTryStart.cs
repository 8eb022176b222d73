/*
 * Carries a machine id, a launch source and an extra launch-source id in both directions;
 * Serialize and Deserialize use the same three keys, so a round trip keeps the values.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SlotoHeroes.Contracts
{
    public class MfeSlotTryStart : IFastDeserializable, IFastSerializable
    {
        public int machineId;
        public int launchSource;
        public string launchSourceAdditionalId;

        public void Deserialize(IDictionary<string, object> data)
        {
            // The (int) casts unbox, so these entries must hold boxed ints; a boxed long or double
            // throws InvalidCastException.
            machineId = (int)data["machineId"];
            launchSource = (int)data["launchSource"];
            launchSourceAdditionalId = (string)data["launchSourceAdditionalId"];
        }

        public IDictionary<string, object> Serialize() => new Dictionary<string, object>
        {
            { "machineId", machineId },
            { "launchSource", launchSource },
            { "launchSourceAdditionalId", launchSourceAdditionalId }
        };
    }
}
