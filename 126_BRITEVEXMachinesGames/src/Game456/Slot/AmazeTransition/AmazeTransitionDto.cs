/*
 * Holds the immutable data for one transition: the trigger icon positions, the free spins count
 * and the mode id. It implements both the model and the view DTO interfaces, so the data builder
 * passes the same object to both stages.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines.Games.Game456.Slot.AmazeTransition
{
    public class AmazeTransitionDto : IFeatureModelDto, IFeatureViewDto
    {
        public readonly IReadOnlyList<ReelLinePositionIconInfo> TriggerIconsPositions;
        public readonly int FreeSpinsAmount;
        public readonly int FreeSpinsModeId;

        public AmazeTransitionDto(IReadOnlyList<ReelLinePositionIconInfo> triggerIconsPositions,
            int freeSpinsAmount, int freeSpinsModeId)
        {
            TriggerIconsPositions = triggerIconsPositions;
            FreeSpinsAmount = freeSpinsAmount;
            FreeSpinsModeId = freeSpinsModeId;
        }
    }
}
