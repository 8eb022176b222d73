/*
 * Moves one container node to a new parent and back. MoveUp records the parent the node had before
 * the move, and Reset puts the node back there, so Reset needs a prior MoveUp.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.HiddenObject.Common.Utils
{
    public class TutorialHighlightedNode
    {
        private readonly ContainerNode _newParent;
        private ContainerNode _oldParent;

        public TutorialHighlightedNode(ContainerNode container, ContainerNode newParent)
        {
            Node = container;
            _newParent = newParent;
        }

        public ContainerNode Node { get; }

        public void MoveUp()
        {
            _oldParent = ChangeParent(Node, _newParent);
        }

        public void Reset()
        {
            ChangeParent(Node, _oldParent);
        }

        /// <summary>
        /// Returns the node's previous parent; the node must already have a parent.
        /// </summary>
        private static ContainerNode ChangeParent(AbstractNode node, ContainerNode toParent)
        {
            ContainerNode oldParent = (ContainerNode) node.Parent;
            oldParent.RemoveChild(node);
            toParent.AddChild(node);

            return oldParent;
        }
    }
}
