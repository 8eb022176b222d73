// Stand-in for the Monosyne engine's button helpers (Monosyne.Ext): one touch handler on many buttons at once.
using System;
using System.Collections.Generic;
using Monosyne.Events;
using Monosyne.Scene.V3.Widgets;

namespace Monosyne.Ext
{
    public static class ButtonClickExtensions
    {
        /// <summary>Each button's touches go to the handler (with the button touched).</summary>
        public static void SubscribeAllButtonsOnClick(this IEnumerable<WidgetNode> buttons, Action<WidgetNode, AbstractTouchEvent> handler)
        {
            foreach (var button in buttons)
                button.TouchEvent += handler;
        }
    }
}
