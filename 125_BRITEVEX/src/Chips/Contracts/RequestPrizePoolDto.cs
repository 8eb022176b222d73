/*
 * Carries the machine id and state key of a prize-pool request across the event bus, written and
 * read under the field names.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Chips.Contracts
{
        public class RequestPrizePoolDto : IFastDeserializable, IFastSerializable
        {
                public int MachineId;
                public string StateKey;

                public void Deserialize(IDictionary<string, object> data)
                {
                        // The unboxing casts need exactly a boxed int and a string; a MachineId
                        // boxed as long throws InvalidCastException.
                        MachineId = (int) data[nameof(MachineId)];
                        StateKey = (string) data[nameof(StateKey)];
                }

                public IDictionary<string, object> Serialize()
                {
                        return new Dictionary<string, object>
                        {
                                { nameof(MachineId), MachineId },
                                { nameof(StateKey), StateKey }
                        };
                }
        }
}
