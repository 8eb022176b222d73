// Stand-in for the framework's view helpers (BRITEVEX.Viper.Extensions): a node takes itself out of its parent.
using Monosyne.Scene.V3;

namespace BRITEVEX.Viper.Extensions
{
    public static class NodeTreeExtensions
    {
        public static void DetachFromParent(this AbstractNode node)
        {
            node.Parent?.RemoveChild(node);
        }
    }
}
