// Stand-in written from the program's callers: Monosyne.Json.JsonMemberAttribute is used here but not held by this program.

namespace Monosyne.Json
{
    public partial class JsonMemberAttribute : global::System.Attribute
    {
        public JsonMemberAttribute() { }
        public JsonMemberAttribute(string arg0) { }
    }
}
