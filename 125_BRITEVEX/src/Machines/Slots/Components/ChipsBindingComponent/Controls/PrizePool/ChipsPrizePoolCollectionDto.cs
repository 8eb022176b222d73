/*
 * Push payload for prize pools; the control searches prizePools for its StateKey.
 */
using SF.Common.Dto;

namespace BRITEVEX.Machines.Slots.Components.ChipsBindingComponent.Controls.PrizePool
{
    public class ChipsPrizePoolCollectionDto : IDto
    {
        public ChipPrizePoolDto[] prizePools;
        public string groupId;
    }
}
