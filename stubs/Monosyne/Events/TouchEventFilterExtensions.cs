// Stand-in for the Monosyne engine's touch event filter (FilterEvent on a touch event): runs the action only for a
// touch event of the given kind (a widget's up or tap, not its down); the event's own FilterEvent does the work.
using System;

namespace Monosyne.Events
{
    public static class TouchEventFilterExtensions
    {
        public static void FilterEvent<T>(this AbstractTouchEvent touchEvent, Action action) where T : AbstractTouchEvent =>
            touchEvent.FilterEvent<T>(action);

        /// <summary>As FilterEvent, the action given the event.</summary>
        public static void FilterEvent<T>(this AbstractTouchEvent touchEvent, Action<T> action) where T : AbstractTouchEvent =>
            touchEvent.FilterEvent<T>(action);
    }
}
