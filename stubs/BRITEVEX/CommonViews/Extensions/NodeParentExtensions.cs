// Stand-in for the framework's common view node extensions (BRITEVEX.CommonViews.Extensions): a node taken out of the
// node it is in (125/Dashes' machine icon leaves the bottom panel so).
using Monosyne.Scene.V3;

namespace BRITEVEX.CommonViews.Extensions
{
    public static class NodeParentExtensions
    {
        public static void RemoveFromParent(this AbstractNode node) => node.Parent?.RemoveChild(node);
    }
}
