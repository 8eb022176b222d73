// Stand-in for the Monosyne engine's node cast (Monosyne.Scene.V3): the node as the container it is (an invalid cast when it
// is none).

namespace Monosyne.Scene.V3
{
    public static class NodeCastExtensions
    {
        public static ContainerNode CastToContainerNode(this AbstractNode node) => (ContainerNode)node;
    }
}
