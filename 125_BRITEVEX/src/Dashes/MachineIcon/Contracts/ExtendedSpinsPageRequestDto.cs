/*
 * Event-bus payload carrying one integer Progress under the key "Progress". Deserializing requires
 * that key to hold a boxed int, because the cast unboxes it directly.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Dashes.MachineIcon.Contracts
{
    public class ExtendedSpinsPageRequestDto : IFastDeserializable, IFastSerializable
    {
        public int Progress;
        public void Deserialize(IDictionary<string, object> data)
        {
            Progress = (int) data[nameof(Progress)];
        }

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {nameof(Progress), Progress}
            };
        }
    }
}
