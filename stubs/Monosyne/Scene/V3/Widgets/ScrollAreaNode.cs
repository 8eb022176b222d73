// Stand-in for the Monosyne engine's scroll area (Monosyne.Scene.V3.Widgets.ScrollAreaNode): a table whose cells, or
// the content added to it, scroll in its viewport (a scroll to an offset plays the table's scroll-to behaviour).
using Monosyne.MVC;

namespace Monosyne.Scene.V3.Widgets
{
    public class ScrollAreaNode : TableNode
    {
        public ScrollAreaNode(Game game, DataViewBinding binding) : base(game, binding)
        {
        }

        /// <summary>An area of the viewport size given, with room for capacity cells.</summary>
        public ScrollAreaNode(Game game, Size viewportSize, int capacity = 0) : this(game, (DataViewBinding)null)
        {
            ViewportSize = viewportSize;
        }

        /// <summary>The node scrolled in the area.</summary>
        public void AddContent(AbstractNode content) => AddChild(content);
    }
}
