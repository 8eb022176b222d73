// Stand-in for the Monosyne engine's linear layout node (Monosyne.Ext.Layouts.V3.LinearLayout): a container that lines
// its children up in one direction (only the children and the direction are kept here; nothing is placed).
using Monosyne.Scene.V3;

namespace Monosyne.Ext.Layouts.V3
{
    public class LinearLayout : ContainerNode
    {
        public enum Direction
        {
            Horizontal,
            Vertical
        }

        public LinearLayout(Game game, Direction direction) : base(game)
        {
            LayoutDirection = direction;
        }

        public Direction LayoutDirection { get; }

        /// <summary>Puts the node last in the line.</summary>
        public void Add(AbstractNode node) => AddChild(node);
    }
}
