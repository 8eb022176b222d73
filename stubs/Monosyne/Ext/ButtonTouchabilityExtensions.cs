// Stand-in for the Monosyne engine's button helpers (Monosyne.Ext): buttons that take touches or not, all at once.
using System.Collections.Generic;
using Monosyne.Scene.V3.Widgets;

namespace Monosyne.Ext
{
    public static class ButtonTouchabilityExtensions
    {
        public static void SetButtonsTouchability(this IEnumerable<ButtonNode> buttons, bool touchable)
        {
            foreach (var button in buttons)
                button.AcceptTouch = touchable;
        }
    }
}
