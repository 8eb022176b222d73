// Stand-in for the Monosyne engine's child lookup by type (GetFirstChild<T>): the first node of that type below the given
// one (AbstractNode.FindByType, so a placeholder scene makes one when it has none).
using System.Linq;

namespace Monosyne.Scene.V3
{
    public static class NodeChildExtensions
    {
        public static T GetFirstChild<T>(this AbstractNode node) where T : class => node.FindByType<T>().FirstOrDefault();
    }
}
