// Stand-in for the Monosyne engine's search over several nodes (Monosyne.Scene.V3): the first node of the id found
// under any of them, in their order.
using System.Collections.Generic;

namespace Monosyne.Scene.V3
{
    public static class NodeCollectionExtensions
    {
        public static T FindById<T>(this IEnumerable<AbstractNode> nodes, string id) where T : class
        {
            foreach (var node in nodes)
            {
                var found = node?.FindById<T>(id);
                if (found != null)
                    return found;
            }

            return null;
        }
    }
}
