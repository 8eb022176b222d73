// Stand-in for the Monosyne engine's node move (Monosyne.Ext): a node taken out of its parent and put into another
// container, kept as it is.
using Monosyne.Scene.V3;

namespace Monosyne.Ext
{
    public static class NodeMoveExtensions
    {
        public static void MoveToContainer(this AbstractNode node, ContainerNode container)
        {
            if (node == null || container == null)
                return;
            node.Parent?.RemoveChild(node);
            container.AddChild(node);
        }
    }
}
