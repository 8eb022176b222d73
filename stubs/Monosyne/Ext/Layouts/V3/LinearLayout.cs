// Stand-in written from the program's callers: Monosyne.Ext.Layouts.V3.LinearLayout is used here but not held by this program.

namespace Monosyne.Ext.Layouts.V3
{
    public partial class LinearLayout
    {
        public LinearLayout() { }
        public LinearLayout(global::Monosyne.Game game, dynamic vertical) { }
    }
}
