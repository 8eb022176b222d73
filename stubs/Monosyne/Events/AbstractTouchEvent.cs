// Stand-in for the Monosyne engine's touch events, as a widget receives them: a press is a down, an up and (for a
// short press in place) a tap.
namespace Monosyne.Events
{
    public abstract class AbstractTouchEvent
    {
        public Vector2D Position { get; set; }
    }

    public class DownEvent : AbstractTouchEvent
    {
    }

    public class UpEvent : AbstractTouchEvent
    {
    }

    public class TapEvent : AbstractTouchEvent
    {
    }
}
