// Stand-in for the Monosyne engine's event filter (FilterEvent on a widget's event): runs the action only for an event of
// the given kind.
using System;

namespace Monosyne.Events
{
    public static class EventFilterExtensions
    {
        public static void FilterEvent<T>(this Event e, Action<T> action) where T : Event
        {
            if (e is T typed)
                action?.Invoke(typed);
        }
    }
}
