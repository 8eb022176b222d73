/*
 * Event-bus payload holding one integer Deeplink, written and read under the key "Deeplink";
 * unboxing throws if the stored value is not an int.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Dashes.RegularChallenges.Contracts
{
    public class OpenDashesArenaDto : IFastDeserializable, IFastSerializable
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
