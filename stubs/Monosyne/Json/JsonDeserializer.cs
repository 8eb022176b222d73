// Stand-in written from the program's callers: Monosyne.Json.JsonDeserializer is used here but not held by this program.
// Reads a value of the type asked from JSON text, or from JSON already read into dictionaries and lists.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Monosyne.Json
{
    public partial class JsonDeserializer
    {
        public static T Deserialize<T>(string json) => json == null ? default : JsonConvert.DeserializeObject<T>(json);

        public static T Deserialize<T>(object jsonConfig) =>
            jsonConfig is string json ? Deserialize<T>(json) : jsonConfig == null ? default : JToken.FromObject(jsonConfig).ToObject<T>();
    }
}
