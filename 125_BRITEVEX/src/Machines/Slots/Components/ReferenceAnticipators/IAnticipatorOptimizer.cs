/*
 * Optimises anticipator background and border nodes; each call gets the nodes and a root node.
 */
using System.Collections.Generic;
using Monosyne;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Components.ReferenceAnticipators
{
    public interface IAnticipatorOptimizer
    {
        void OptimizeAnticipatorBackgrounds(IEnumerable<AbstractNode> objects, AbstractNode root);

        void OptimizeAnticipatorBorders(IEnumerable<AbstractNode> objects, AbstractNode root);
    }
}
