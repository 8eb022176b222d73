// Stand-in for the Monosyne engine's scroll behaviour (Monosyne.Scene.ScrollBehavior): how a scroll area moves under the
// finger; Cancel stops the move under way; ChangePosition tells each new position.
using Monosyne.Scene.V3.Widgets;

namespace Monosyne.Scene
{
    public class ScrollBehavior : IScrollBehaviour
    {
        /// <summary>Whether a move is under way (a drag or its inertia).</summary>
        public bool IsScrolling { get; set; }

        public virtual void Cancel()
        {
            IsScrolling = false;
        }

        /// <summary>Raised with the new content offset when the area it moves is scrolled.</summary>
        public event System.Action<Vector2D> ChangePosition;

        /// <summary>The area it moves was scrolled to the offset.</summary>
        public void OnPositionChanged(Vector2D position)
        {
            ChangePosition?.Invoke(position);
            ScrollFinished?.Invoke();
        }

        /// <summary>Raised when a move has come to its end (at once here: the stand-in moves at once).</summary>
        public event System.Action ScrollFinished;
    }
}
