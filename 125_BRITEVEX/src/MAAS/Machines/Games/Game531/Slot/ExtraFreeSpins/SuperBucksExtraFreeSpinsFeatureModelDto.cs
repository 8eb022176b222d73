/*
 * Carries the scatter-cell-to-extra-spins map as both model and view DTO, so the data builder can
 * return it unchanged and the action source can cast to it.
 */
namespace BRITEVEX.MAAS.Machines.Games.Game531.Slot.ExtraFreeSpins
{
    using System.Collections.Generic;
    using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
    using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

    public class SuperBucksExtraFreeSpinsFeatureModelDto : IFeatureModelDto, IFeatureViewDto
    {
        public readonly Dictionary<ReelLinePositionIconInfo, int> ExtraFreeSpinIconValues;

        public SuperBucksExtraFreeSpinsFeatureModelDto(Dictionary<ReelLinePositionIconInfo, int> extraFreeSpinIconValues)
        {
            ExtraFreeSpinIconValues = extraFreeSpinIconValues;
        }
    }
}
