// Stand-in for the Monosyne engine's scroll area (Monosyne.Scene.V3.Widgets.ScrollAreaNode): a table whose cells, or
// the content added to it, scroll in its viewport. A scroll to an offset (ScrollTo) sets the offset and plays the
// area's scroll-to behaviour over the next frames, which tells when the scroll has finished.
using Monosyne.MVC;

namespace Monosyne.Scene.V3.Widgets
{
    public class ScrollAreaNode : TableNode
    {
        public ScrollAreaNode(Game game, DataViewBinding binding) : base(game, binding)
        {
            Scroll += offset => ScrollToBehaviour.Play(offset, game?.FramePulse);
        }

        /// <summary>A scroll area of the viewport's size, its content added as children.</summary>
        public ScrollAreaNode(Game game, Size viewportSize) : this(game, viewportSize, 0)
        {
        }

        /// <summary>An area of the viewport size given, with room for capacity cells.</summary>
        public ScrollAreaNode(Game game, Size viewportSize, int capacity) : this(game, (DataViewBinding)null)
        {
            ViewportSize = viewportSize;
        }

        /// <summary>How a scroll to an offset plays.</summary>
        public InterpolateScrollToBehavior ScrollToBehaviour { get; set; } = new InterpolateScrollToBehavior();

        /// <summary>The node scrolled in the area.</summary>
        public void AddContent(AbstractNode content) => AddChild(content);

        /// <summary>A disabled area takes no touches.</summary>
        public bool Disabled { get; set; }

        /// <summary>A touch on the area (the widget is none: the area is not a widget node here).</summary>
        public event System.Action<WidgetNode, Monosyne.Events.AbstractTouchEvent> TouchEvent;

        /// <summary>A touch on the area, as the engine hands it on (none while disabled).</summary>
        public void Touch(Monosyne.Events.AbstractTouchEvent touchEvent)
        {
            if (!Disabled)
                TouchEvent?.Invoke(null, touchEvent);
        }
    }
}
