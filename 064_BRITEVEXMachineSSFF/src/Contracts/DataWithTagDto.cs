/*
 * Packs a string tag and its value into a two-entry dictionary keyed "tag" and "value" for
 * event-bus serialization.
 */
using EventBus.Events.Data;
using System.Collections.Generic;

namespace BRITEVEX.Machine.SSFF.Contracts
{
    public class DataWithTagDto : IFastSerializable
    {
        public string tag;
        public string value;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                ["tag"] = this.tag,
                ["value"] = this.value
            };
        }
    }
}
