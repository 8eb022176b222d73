/*
 * Holds one prize pool item: id is matched against StateKey, and amount is the value shown.
 */
using SF.Common.Dto;

namespace BRITEVEX.Machines.Slots.Components.ChipsBindingComponent.Controls.PrizePool
{
    public class ChipPrizePoolDto : IDto
    {
        public string id;
        public double amount;
    }
}
