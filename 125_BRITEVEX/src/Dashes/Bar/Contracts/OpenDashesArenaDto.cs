/*
 * An event bus payload holding an int Deeplink under the key "Deeplink". The direct unboxing cast
 * needs the stored value to be a boxed int, not a long or double.
 */
using System.Collections.Generic;
using EventBus.Events.Data;
using Newtonsoft.Json;

namespace BRITEVEX.Dashes.Bar.Contracts
{
    public class OpenDashesArenaDto : IFastSerializable, IFastDeserializable
    {
        public int Deeplink;

        public void Deserialize(IDictionary<string, object> data)
        {
            Deeplink = (int) data[nameof(Deeplink)];
        }

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object> {{nameof(Deeplink), Deeplink}};
        }
    }
}
