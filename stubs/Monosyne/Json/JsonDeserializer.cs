// Stand-in written from the program's callers: Monosyne.Json.JsonDeserializer is used here but not held by this program.
// Reads a value of the type asked from JSON text, or from JSON already read into dictionaries and lists; a member marked
// with the engine's JsonMember attribute is read under the name it gives.
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace Monosyne.Json
{
    public partial class JsonDeserializer
    {
        private static readonly JsonSerializer Serializer = JsonSerializer.Create(new JsonSerializerSettings { ContractResolver = new JsonMemberResolver() });

        public static T Deserialize<T>(string json) => json == null ? default : JToken.Parse(json).ToObject<T>(Serializer);

        public static T Deserialize<T>(object jsonConfig) =>
            jsonConfig is string json ? Deserialize<T>(json) : jsonConfig == null ? default : JToken.FromObject(jsonConfig).ToObject<T>(Serializer);

        private sealed class JsonMemberResolver : DefaultContractResolver
        {
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var property = base.CreateProperty(member, memberSerialization);
                var name = member.GetCustomAttribute<JsonMemberAttribute>()?.Name;
                if (name != null)
                    property.PropertyName = name;
                return property;
            }
        }
    }
}
