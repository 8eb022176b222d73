/*
 * Push payload for progress bars; the control searches progressive for its StateKey.
 */
using SF.Common.Dto;

namespace BRITEVEX.Machines.Slots.Components.ChipsBindingComponent.Controls.Progress
{
    public class ChipsProgressCollectionDto : IDto
    {
        public ChipProgressDto[] progressive;
        public string groupId;
    }
}
