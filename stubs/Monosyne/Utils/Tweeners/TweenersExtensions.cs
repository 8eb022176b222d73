// Stand-in written from the program's callers: Monosyne.Utils.Tweeners.TweenersExtensions is used here but not held by this program.

namespace Monosyne.Utils.Tweeners
{
    public static partial class TweenersExtensions
    {
        public static dynamic CastToContainerNode(this global::Monosyne.Scene.V3.AbstractNode self) => default;
        public static global::Monosyne.Rectangle ToRectangle(this global::Monosyne.RectangleF self) => default;
    }
}
