// Stand-in written from the program's callers: Monosyne.Ext.IO.IOExtensions is used here but not held by this program.

namespace Monosyne.Ext.IO
{
    public static partial class IOExtensions
    {
        public static global::System.Collections.Generic.List<global::System.Collections.Generic.Dictionary<string, object>> ParseJArray(this object self) => default;
        public static global::System.Collections.Generic.Dictionary<string, object> ParseJObject(this object self) => default;
    }
}
