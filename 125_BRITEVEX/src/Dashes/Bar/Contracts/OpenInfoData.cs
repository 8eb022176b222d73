/*
 * A deserialise-only payload reading a string view context id. A stored value that is not a string
 * throws.
 */
using System.Collections.Generic;
using EventBus.Events.Data;
using Newtonsoft.Json;

namespace BRITEVEX.Dashes.Bar.Contracts
{
    public class OpenInfoData : IFastDeserializable
    {
        public string ViewContextId;

        public void Deserialize(IDictionary<string, object> data)
        {
            ViewContextId = (string) data[nameof(ViewContextId)];
        }
    }
}
