/*
 * Carries the multiplier feature's flag set and multiplier value, serving as both model and view
 * DTO.
 */
using JetBrains.Annotations;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;

namespace BRITEVEX.Machines.Games.Game457.Slot.FreeSpinMultiplayer
{
    public class RobinHoodFreeSpinMultiplayerDto : IFeatureModelDto, IFeatureViewDto
    {
        [UsedImplicitly] public readonly int Multplayer;
        [UsedImplicitly] public readonly RobinHoodFreeSpinMultiplayerState State;

        /// <summary>
        /// The multiplier defaults to 0, as for a hide-only state.
        /// </summary>
        public RobinHoodFreeSpinMultiplayerDto(RobinHoodFreeSpinMultiplayerState state, int multplayer = 0)
        {
            State = state;
            Multplayer = multplayer;
        }
    }
}
