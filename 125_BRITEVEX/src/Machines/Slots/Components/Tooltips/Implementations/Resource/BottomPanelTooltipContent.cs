/*
 * Tooltip content whose control node is looked up under the BottomPanelHolder node of the canvas
 * on first use and cached.
 */
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Components.Tooltips.Types;

namespace BRITEVEX.Machines.Slots.Components.Tooltips.Implementations.Resource
{
    public class BottomPanelTooltipContent : TooltipContentBase
    {
        protected override ControlNode Tooltip
        {
            get
            {
                // The lookup runs on first access, so Initialize must have set Canvas before. A
                // null result is not cached, and the search runs again on the next access.
                if (TooltipContent == null)
                {
                    var bottomPanelHolder = Canvas.BfSearch("BottomPanelHolder");
                    TooltipContent = bottomPanelHolder.BfSearch<ControlNode>(ResourceId);
                }

                return TooltipContent;
            }
        }

        public BottomPanelTooltipContent(string resourceId) : base(resourceId)
        {
        }
    }
}
