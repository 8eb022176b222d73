// Stand-in for the Monosyne engine's scroll area (Monosyne.Scene.V3.Widgets.ScrollAreaNode): a table whose cells, or
// the content added to it, scroll in its viewport; a scroll to an offset plays the table's scroll-to behaviour, and
// touches, disabling included, are the widget's.
using Monosyne.MVC;

namespace Monosyne.Scene.V3.Widgets
{
    public class ScrollAreaNode : TableNode
    {
        public ScrollAreaNode(Game game, DataViewBinding binding) : base(game, binding)
        {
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

        /// <summary>The node scrolled in the area.</summary>
        public void AddContent(AbstractNode content) => AddChild(content);
    }
}
