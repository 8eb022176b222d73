// Stand-in written from the program's callers: Monosyne.Json.JsonDeserializer is used here but not held by this program.

namespace Monosyne.Json
{
    public partial class JsonDeserializer
    {
        public static T Deserialize<T>(dynamic jsonConfig) => default;
    }
}
