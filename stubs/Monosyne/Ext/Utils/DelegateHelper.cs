// Stand-in for the Monosyne engine's delegate helper (Monosyne.Ext.Utils.DelegateHelper): a touch handler that runs
// the action only for a touch event of the given kind.
using System;
using Monosyne.Events;

namespace Monosyne.Ext.Utils
{
    public static class DelegateHelper
    {
        public static void FilterEvent<T>(AbstractTouchEvent touchEvent, Action action) where T : AbstractTouchEvent =>
            touchEvent.FilterEvent<T>(action);
    }
}
