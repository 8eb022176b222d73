// Stand-in for the framework's dynamic event data builder (BRITEVEX.Analytics.DynamicEventData): tags added in order,
// built into one JSON object string of tag to value.
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BRITEVEX.Analytics
{
    public class DynamicEventData
    {
        private readonly List<KeyValuePair<string, string>> _tags = new List<KeyValuePair<string, string>>();

        public DynamicEventData WithTag(string tag, string value)
        {
            _tags.Add(new KeyValuePair<string, string>(tag, value));
            return this;
        }

        public string Build()
        {
            var data = new Dictionary<string, string>();
            foreach (var tag in _tags)
                data[tag.Key] = tag.Value;
            return JsonConvert.SerializeObject(data);
        }
    }
}
