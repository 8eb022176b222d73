/*
 * An event bus payload holding a tab type as an int under the key "Type". Deserialising unboxes
 * the stored object directly, so a value boxed as any other numeric type throws.
 */
using System.Collections.Generic;
using EventBus.Events.Data;
using Newtonsoft.Json;

namespace BRITEVEX.Dashes.Bar.Contracts
{
    public class ChangeDashesTab : IFastSerializable, IFastDeserializable
    {
        public int Type;

        public void Deserialize(IDictionary<string, object> data)
        {
            Type = (int) data[nameof(Type)];
        }

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object> {{nameof(Type), Type}};
        }
    }
}
