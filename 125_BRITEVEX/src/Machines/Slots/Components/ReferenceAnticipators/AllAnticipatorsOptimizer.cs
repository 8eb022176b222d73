/*
 * Implements both anticipator optimization hooks, backgrounds and borders, by passing the given
 * nodes and root straight to SceneObjectsOptimizer.RemoveDuplicatedDecoders, so both kinds are
 * handled the same way.
 */
using System.Collections.Generic;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Games.Common;

namespace BRITEVEX.Machines.Slots.Components.ReferenceAnticipators
{
    public class AllAnticipatorsOptimizer : IAnticipatorOptimizer
    {
        void IAnticipatorOptimizer.OptimizeAnticipatorBackgrounds(IEnumerable<AbstractNode> objects, AbstractNode root)
        {
            SceneObjectsOptimizer.RemoveDuplicatedDecoders(objects, root);
        }

        void IAnticipatorOptimizer.OptimizeAnticipatorBorders(IEnumerable<AbstractNode> objects, AbstractNode root)
        {
            SceneObjectsOptimizer.RemoveDuplicatedDecoders(objects, root);
        }
    }
}
