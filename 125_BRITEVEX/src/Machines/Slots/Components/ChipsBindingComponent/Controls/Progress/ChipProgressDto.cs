/*
 * Holds one progressive item: id is matched against StateKey, and amount carries its bar numbers.
 */
using SF.Common.Dto;

namespace BRITEVEX.Machines.Slots.Components.ChipsBindingComponent.Controls.Progress
{
    public class ChipProgressDto : IDto
    {
        public string id;
        public ChipProgressAmountDto amount;
    }
}
