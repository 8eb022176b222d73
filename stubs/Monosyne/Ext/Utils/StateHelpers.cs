// Stand-in written from the program's callers: Monosyne.Ext.Utils.StateHelpers is used here but not held by this program.

namespace Monosyne.Ext.Utils
{
    public partial class StateHelpers
    {
        public static void ToState(global::Monosyne.Scene.V3.ControlNode arg0, string arg1, dynamic arg2) { }
    }
}
