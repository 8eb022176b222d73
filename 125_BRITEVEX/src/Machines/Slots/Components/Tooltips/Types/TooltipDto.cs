/*
 * Carries the texts given to a tooltip's content, and with no arguments Texts is an empty array.
 */
using BRITEVEX.Machines.Slots.Components.Tooltips.Contracts;

namespace BRITEVEX.Machines.Slots.Components.Tooltips.Types
{
    public class TooltipDto : ITooltipDto
    {
        public TooltipDto(params string[] texts)
        {
            Texts = texts;
        }

        public string[] Texts { get; }
    }
}
