// Stand-in for the Monosyne engine's touch event helper (Monosyne.Ext): runs the action, given the event, only for a
// touch event of the kind asked for (a tap); the form without the event is Monosyne.Events.TouchEventFilterExtensions.
using System;
using Monosyne.Events;

namespace Monosyne.Ext
{
    public static class TouchEventExtensions
    {
        /// <summary>Runs the action with the touch event when it is of the kind.</summary>
        public static void FilterEvent<T>(this AbstractTouchEvent touchEvent, Action<T> action) where T : AbstractTouchEvent
        {
            if (touchEvent is T typed)
                action(typed);
        }
    }
}
