// Stand-in written from the program's callers: Monosyne.Json.JsonReader is used here but not held by this program.

namespace Monosyne.Json
{
    public partial class JsonReader
    {
        public virtual global::System.Collections.Generic.Dictionary<string, object> Read(global::System.IO.Stream stream) => default;
    }
}
