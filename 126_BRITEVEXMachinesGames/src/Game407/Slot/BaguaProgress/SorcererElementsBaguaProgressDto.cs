/*
 * Immutable pair of the Bagua progress state and its change for one spin. It serves as both the
 * model DTO and the view DTO.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;

namespace BRITEVEX.Machines.Games.Game407.Slot.BaguaProgress
{
    public class SorcererElementsBaguaProgressDto : IFeatureModelDto, IFeatureViewDto
    {
        public readonly int BaguaProgressState;
        public readonly int BaguaProgressChange;

        public SorcererElementsBaguaProgressDto(int baguaProgressState, int baguaProgressChange)
        {
            BaguaProgressState = baguaProgressState;
            BaguaProgressChange = baguaProgressChange;
        }
    }
}
