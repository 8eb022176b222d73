// Stand-in for the Monosyne engine's widget state (Monosyne.Scene.V3.Widgets.WidgetState): the flags of a widget's state, held
// down by a touch and/or disabled.
using System;

namespace Monosyne.Scene.V3.Widgets
{
    [Flags]
    public enum WidgetState
    {
        Normal = 0,
        Touch = 1,
        Disabled = 2
    }
}
