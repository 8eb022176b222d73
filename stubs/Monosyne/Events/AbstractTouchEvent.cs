// Stand-in for the Monosyne engine's touch events, as a widget receives them: a press is a down, an up and (for a
// short press in place) a tap. A touch event is an event named after its type. A widget that accepts a touch keeps it from the nodes below it.
using Monosyne.Input;

namespace Monosyne.Events
{
    /// <summary>An event of a pointer (a finger or a mouse) on the screen.</summary>
    public abstract class AbstractPointerEvent : Event
    {
        public Vector2D Position { get; set; }

        /// <summary>The touch, at Position.</summary>
        public Touch Touch => new Touch(Position);
    }

    public abstract class AbstractTouchEvent : AbstractPointerEvent
    {
        /// <summary>Whether a node took the touch for itself (the nodes below it do not get it).</summary>
        public bool Captured { get; private set; }

        public void Capture() => Captured = true;

        /// <summary>Accepted by the widget: the nodes below it do not get the touch.</summary>
        public void Accept(Monosyne.Scene.V3.Widgets.WidgetNode widget) => Accept();

        /// <summary>The widget that took the touch for itself (it gets the rest of the touch).</summary>
        public Monosyne.Scene.V3.Widgets.WidgetNode CapturedBy { get; private set; }

        public void Capture(Monosyne.Scene.V3.Widgets.WidgetNode widget)
        {
            Captured = true;
            CapturedBy = widget;
        }

        /// <summary>Runs the action only when this is a touch event of the given kind (a widget's up or tap, not its down).</summary>
        public void FilterEvent<T>(System.Action action) where T : AbstractTouchEvent
        {
            if (this is T)
                action?.Invoke();
        }

        /// <summary>As FilterEvent, the action given the event.</summary>
        public void FilterEvent<T>(System.Action<T> action) where T : AbstractTouchEvent
        {
            if (this is T typed)
                action?.Invoke(typed);
        }
    }

    public class DownEvent : AbstractTouchEvent
    {
    }

    /// <summary>A touch moving over the node.</summary>
    public class MoveEvent : AbstractTouchEvent
    {
        /// <summary>The touch where it has moved to, at Position.</summary>
        public Touch MoveTouch => new Touch(Position);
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
