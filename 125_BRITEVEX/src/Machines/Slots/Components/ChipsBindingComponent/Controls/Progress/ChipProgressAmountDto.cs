/*
 * Progress bar numbers: progress becomes the bar value and size its maximum, with a minimum of 0.
 */
using SF.Common.Dto;

namespace BRITEVEX.Machines.Slots.Components.ChipsBindingComponent.Controls.Progress
{
    public class ChipProgressAmountDto : IDto
    {
        public double size;
        public double progress;
        public string guid;
    }
}
