// Stand-in written from the program's callers: SF.Common.Utils.JsonUtils is used here but not held by this program.

namespace SF.Common.Utils
{
    public partial class JsonUtils
    {
        public static void SetFieldsFor(dynamic target, global::System.Collections.Generic.Dictionary<string, object> data) { }
    }
}
