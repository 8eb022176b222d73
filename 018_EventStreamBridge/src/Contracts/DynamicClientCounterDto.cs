/*
 * Holds a key, a value and an array of tagged entries, and converts them to and from a dictionary
 * whose "dataWithTags" entry is an array of nested dictionaries handled one by one by
 * DataWithTagDto.
 */
using System.Collections.Generic;
using System.Linq;
using EventBus.Events.Data;

namespace EventStreamBridge.Contracts
{
    public class DynamicClientCounterDto : IFastDeserializable, IFastSerializable
    {
        public string key;
        public string value;
        public DataWithTagDto[] dataWithTags;

        public void Deserialize(IDictionary<string, object> data)
        {
            key = (string)data["key"];
            value = (string)data["value"];
            // The cast succeeds for an IDictionary<string, object>[] or, by array covariance, a
            // Dictionary<string, object>[]; any other collection type throws InvalidCastException.
            var dataWithTagsTemp = (IDictionary<string, object>[]) data["dataWithTags"];
            dataWithTags = new DataWithTagDto[dataWithTagsTemp.Length];
            // Each nested dictionary becomes a new DataWithTagDto at the same index; zero entries
            // give an empty array.
            for (int i = 0; i < dataWithTagsTemp.Length; ++i)
            {
                var dict = new DataWithTagDto();
                dict.Deserialize(dataWithTagsTemp[i]);
                dataWithTags[i] = dict;
            }
        }

        public IDictionary<string, object> Serialize()
        {
            // Requires a non-null dataWithTags; Select and ToArray produce an IDictionary<string,
            // object>[] that Deserialize accepts back.
            return new Dictionary<string, object>
            {
                { "key", key },
                { "value", value },
                { "dataWithTags", dataWithTags.Select((f) => f.Serialize()).ToArray() }
            };
        }
    }
}
