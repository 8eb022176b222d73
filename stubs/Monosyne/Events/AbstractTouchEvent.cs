// Stand-in for the Monosyne engine's touch events, as a widget receives them: a press is a down, an up and (for a
// short press in place) a tap. A touch event is an event named after its type. A widget that accepts a touch keeps it from the nodes below it.
using Monosyne.Input;

namespace Monosyne.Events
{
    public abstract class AbstractTouchEvent : Event
    {
        public Vector2D Position { get; set; }

        public bool IsAccepted { get; private set; }

        public void Accept()
        {
            IsAccepted = true;
        }
    }

    public class DownEvent : AbstractTouchEvent
    {
    }

    /// <summary>A touch moving over the node.</summary>
    public class MoveEvent : AbstractTouchEvent
    {
    }

    public class UpEvent : AbstractTouchEvent
    {
        /// <summary>The touch that was lifted, at Position.</summary>
        public Touch UpTouch => new Touch(Position);
    }

    public class TapEvent : AbstractTouchEvent
    {
    }
}
