// Stand-in for the Monosyne engine's scroll behaviour (Monosyne.Scene.ScrollBehavior): how a scroll area moves under the
// finger; Cancel stops the move under way.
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
    }
}
