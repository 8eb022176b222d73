// Stand-in for the Monosyne engine's swipe: a touch that moved across a widget, in a direction.
using Monosyne.Events;

namespace Monosyne.Input
{
    public enum SwipeDirection
    {
        Left,
        Right,
        Up,
        Down
    }

    public class SwipeEvent : AbstractTouchEvent
    {
        public SwipeEvent(SwipeDirection direction)
        {
            Direction = direction;
        }

        public SwipeDirection Direction { get; }
    }
}
