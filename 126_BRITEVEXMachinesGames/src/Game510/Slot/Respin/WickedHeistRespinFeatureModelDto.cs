/*
 * Holds, per reel index, the wild icons involved in the respin. It serves as both the model and
 * the view DTO, so the builder passes it through unchanged and the action source casts it back.
 */
namespace BRITEVEX.Machines.Games.Game510.Slot.Respin
{
    using System.Collections.Generic;
    using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
    using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
    using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

    public class WickedHeistRespinFeatureModelDto : IFeatureModelDto, IFeatureViewDto
    {
        /// <summary>
        /// The dictionary reference passed to the constructor is stored as is, so later changes to
        /// it show up here. Lists keep the order of the response icons.
        /// </summary>
        public readonly Dictionary<int, List<ReelLinePositionIconInfo>> PositionIconInfosByReelIndex;

        public WickedHeistRespinFeatureModelDto(Dictionary<int, List<ReelLinePositionIconInfo>> positionIconInfosByReelIndex)
        {
            PositionIconInfosByReelIndex = positionIconInfosByReelIndex;
        }
    }
}
