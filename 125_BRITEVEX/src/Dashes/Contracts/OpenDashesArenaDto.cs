/*
 * Carries a deeplink number through the event bus as a one-entry dictionary; deserializing
 * requires a boxed int under Deeplink.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Dashes.Contracts
{
    public class OpenDashesArenaDto : IFastSerializable, IFastDeserializable
    {
        public int Deeplink;

        public void Deserialize(IDictionary<string, object> data) => Deeplink = (int) data["Deeplink"];

        public IDictionary<string, object> Serialize()
        {
            var dictionary = new Dictionary<string, object>();
            dictionary["Deeplink"] = Deeplink;
            return dictionary;
        }
    }
}
