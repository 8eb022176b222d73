/*
 * Serializes a key, a value and a set of tagged entries into a dictionary, with each entry's own
 * dictionary nested in an array.
 */
using EventBus.Events.Data;
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.Machine.SSFF.Contracts
{
    public class DynamicClientTimerDto : IFastSerializable
    {
        public string key;
        public string value;
        /// <summary>
        /// Must not be null when Serialize runs, because Select enumerates it; an empty array
        /// yields an empty array.
        /// </summary>
        public DataWithTagDto[] dataWithTags;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                ["key"] = this.key,
                ["value"] = this.value,
                ["dataWithTags"] = this.dataWithTags.Select(f => f.Serialize()).ToArray()
            };
        }
    }
}
