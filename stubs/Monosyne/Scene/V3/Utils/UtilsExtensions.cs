// Stand-in written from the program's callers: Monosyne.Scene.V3.Utils.UtilsExtensions is used here but not held by this program.

namespace Monosyne.Scene.V3.Utils
{
    public static partial class UtilsExtensions
    {
        public static dynamic GetMoveAction(this global::Monosyne.Scene.V3.ControlNode self, global::Monosyne.Scene.V3.BitmapTextNode arg0, int arg1, global::Monosyne.Scene.V3.Widgets.ButtonNode pressedButton) => default;
    }
}
