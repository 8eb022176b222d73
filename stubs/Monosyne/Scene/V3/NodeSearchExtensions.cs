// Stand-in for the Monosyne engine's lookup of a node by id (FindById<T>): the node of that id and type nearest below
// the given one (AbstractNode.BfSearch, so a placeholder scene makes the child when it has none).
namespace Monosyne.Scene.V3
{
    public static class NodeSearchExtensions
    {
        public static T FindById<T>(this AbstractNode node, string id) where T : class
        {
            return node.BfSearch<T>(id);
        }
    }
}
