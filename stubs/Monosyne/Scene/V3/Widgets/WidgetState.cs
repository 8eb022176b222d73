// Stand-in written from the program's callers: Monosyne.Scene.V3.Widgets.WidgetState is used here but not held by this program.

namespace Monosyne.Scene.V3.Widgets
{
    public partial class WidgetState
    {
        public static dynamic Disabled { get; set; }
        public virtual bool HasFlag(dynamic touch) => default;
        public static dynamic Touch { get; set; }
    }
}
