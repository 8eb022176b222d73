// Stand-in written from the program's callers: Core.Infra.Components.Params is used here but not held by this program.

namespace Core.Infra.Components
{
    public partial class Params
    {
        public static global::System.Collections.Generic.List<int> ScatterIcons { get; set; }
        public static global::System.Collections.Generic.List<int> WildIcons { get; set; }
        public static int WildSize { get; set; }
    }
}
