// Stand-in for the Monosyne engine's reference model node: a container that wraps nodes (another scene's, or copies) to draw
// them in its own place; its children, control lookup and drawing are the container's.

namespace Monosyne.Scene.V3
{
    public class ReferenceModelNode : ContainerNode
    {
        public ReferenceModelNode(global::Monosyne.Game game) : base(game) { }

        public ReferenceModelNode(global::Monosyne.Game game, int drawOrder) : base(game, drawOrder) { }
    }
}
