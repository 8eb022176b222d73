// Stand-in for the Monosyne engine's JSON member attribute (Monosyne.Json.JsonMemberAttribute): the name a field or property
// is read from and written under (its own name when none is given).

namespace Monosyne.Json
{
    [global::System.AttributeUsage(global::System.AttributeTargets.Field | global::System.AttributeTargets.Property)]
    public partial class JsonMemberAttribute : global::System.Attribute
    {
        public JsonMemberAttribute() { }
        public JsonMemberAttribute(string name) { Name = name; }

        public string Name { get; }
    }
}
