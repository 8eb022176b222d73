// Stand-in for the Monosyne engine's button helpers (Monosyne.Ext): buttons that take touches or not, all at once.
using System.Collections.Generic;
using Monosyne.Scene.V3.Widgets;

namespace Monosyne.Ext
{
    public static class ButtonTouchabilityExtensions
    {
        public static void SetButtonsTouchability(this IEnumerable<WidgetNode> buttons, bool touchable)
        {
            foreach (var button in buttons)
                button.AcceptTouch = touchable;
        }

        /// <summary>Takes the touch handler off every button.</summary>
        public static void UnsubscribeAllButtonOnClick(this IEnumerable<WidgetNode> buttons, System.Action<WidgetNode, Monosyne.Events.AbstractTouchEvent> handler)
        {
            foreach (var button in buttons)
                button.TouchEvent -= handler;
        }
    }
}
