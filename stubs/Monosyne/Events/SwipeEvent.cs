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

        /// <summary>The swipe as seen in a node's own coordinates (047's double mini-game); the stand-in's nodes are
        /// neither rotated nor mirrored, so its direction stays.</summary>
        public SwipeEvent ApplyTransformModel(Monosyne.Models.TransformModel transformModel) => this;
    }
}
