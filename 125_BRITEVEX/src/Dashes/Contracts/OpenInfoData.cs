/*
 * Carries a view context id through the event bus under ViewContextId; deserializing throws if the
 * key is missing or the value isn't a string.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Dashes.Contracts
{
    public class OpenInfoData : IFastSerializable, IFastDeserializable
    {
        public string ViewContextId;

        public void Deserialize(IDictionary<string, object> data) => 
            ViewContextId = (string) data["ViewContextId"];

        public IDictionary<string, object> Serialize()
        {
            var dictionary = new Dictionary<string, object>();
            dictionary["ViewContextId"] = ViewContextId;
            return dictionary;
        }
    }
}
