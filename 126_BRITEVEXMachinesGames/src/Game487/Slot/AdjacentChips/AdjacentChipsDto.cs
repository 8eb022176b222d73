/*
 * Carries the list of moving icons for the adjacent chips feature, and one object serves as both
 * the feature's model data and its view data.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Games.Game487.Slot.AdjacentChips.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;

namespace BRITEVEX.Machines.Games.Game487.Slot.AdjacentChips
{
    public class AdjacentChipsDto : IFeatureModelDto, IFeatureViewDto
    {
        public readonly List<AdjacentChipsMoveIconInfo> MovingIcons;

        public AdjacentChipsDto(List<AdjacentChipsMoveIconInfo> movingIcons)
        {
            MovingIcons = movingIcons;
        }
    }
}
