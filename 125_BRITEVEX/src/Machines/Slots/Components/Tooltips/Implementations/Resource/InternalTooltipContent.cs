/*
 * Tooltip content whose node is looked up when it is initialized, searched from the parent of the
 * RootHolderV3 node.
 */
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Components.Tooltips.Types;

namespace BRITEVEX.Machines.Slots.Components.Tooltips.Implementations.Resource
{
    public class InternalTooltipContent : TooltipContentBase
    {
        public InternalTooltipContent(string resourceId) : base(resourceId)
        {
        }

        public override void Initialize(TooltipInitializeContext initializeContext)
        {
            // The base call sets Canvas and must come first, because the lookup below searches
            // from it.
            base.Initialize(initializeContext);
            var rootScreen = Canvas.BfSearch("RootHolderV3").Parent;
            Tooltip = rootScreen.BfSearch<ControlNode>(ResourceId);
        }
    }
}
