// Stand-in for the Monosyne engine's scroll area (Monosyne.Scene.V3.Widgets.ScrollAreaNode): a table whose cells scroll
// in its viewport (there is no scrolling here: it is a table).
using Monosyne.MVC;

namespace Monosyne.Scene.V3.Widgets
{
    public class ScrollAreaNode : TableNode
    {
        public ScrollAreaNode(Game game, DataViewBinding binding) : base(game, binding)
        {
        }

        /// <summary>A scroll area of the viewport's size, its content added as children.</summary>
        public ScrollAreaNode(Game game, Size viewportSize) : base(game)
        {
            ViewportSize = viewportSize;
        }

        /// <summary>Adds the node to what the area scrolls.</summary>
        public void AddContent(AbstractNode node) => AddChild(node);
    }
}
