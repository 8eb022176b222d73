/*
 * Pairs a tooltip id with its tooltip instance, and both fields are set once in the constructor.
 */
using BRITEVEX.Machines.Slots.Components.Tooltips.Contracts;

namespace BRITEVEX.Machines.Slots.Components.Tooltips.Types
{
    public class TooltipTouchInfo
    {
        public readonly string Id;

        public readonly ITooltip Tooltip;

        public TooltipTouchInfo(string id, ITooltip tooltip)
        {
            Id = id;
            Tooltip = tooltip;
        }
    }
}
