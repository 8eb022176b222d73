// Stand-in for the Monosyne engine's swipe (Monosyne.Events.SwipeEvent): a touch that moved across a widget, in a
// direction. Monosyne.Input.SwipeEvent derives from it for the callers that name that namespace; the files that import
// both namespaces read the unqualified name as this one (SwipeEventName.cs).
using Monosyne.Input;

namespace Monosyne.Events
{
    public class SwipeEvent : AbstractTouchEvent
    {
        public SwipeEvent(SwipeDirection direction)
        {
            Direction = direction;
        }

        public SwipeDirection Direction { get; }
    }
}
