// Stand-in for the Monosyne engine's JSON reader (Monosyne.Json.JsonReader): JSON text read into dictionaries (objects),
// lists (arrays), strings, booleans, longs and doubles.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Monosyne.Json
{
    public partial class JsonReader
    {
        /// <summary>The JSON object the stream holds (its keys in their order).</summary>
        public virtual Dictionary<string, object> Read(Stream stream)
        {
            using (var reader = new StreamReader(stream))
                return (Dictionary<string, object>)ToValue(JToken.Parse(reader.ReadToEnd()));
        }

        private static object ToValue(JToken token)
        {
            switch (token)
            {
                case JObject o:
                    return o.Properties().ToDictionary(p => p.Name, p => ToValue(p.Value));
                case JArray a:
                    return a.Select(ToValue).ToList();
                case JValue v:
                    return v.Value;
                default:
                    return null;
            }
        }
    }
}
