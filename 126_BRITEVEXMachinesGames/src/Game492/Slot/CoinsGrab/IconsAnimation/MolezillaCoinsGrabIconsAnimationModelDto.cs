/*
 * Holds read-only coins-grab animation data and serves as both model and view DTO, so the data
 * builder returns one instance for both.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines.Games.Game492.Slot.CoinsGrab.IconsAnimation
{
    public class MolezillaCoinsGrabIconsAnimationModelDto : IFeatureModelDto, IFeatureViewDto
    {
        public readonly bool IsFirstRespin;
        public readonly bool IsLastRespin;
        /// <summary>
        /// This is the response win amount on the finished respin, or the summed feature-state
        /// coins otherwise.
        /// </summary>
        public readonly double CoinsAmount;
        /// <summary>
        /// This is 0 when the next spin is the first respin and 1 otherwise.
        /// </summary>
        public readonly int ReelEngineIndex;

        /// <summary>
        /// These are the icons at held sticky positions, while CurrentIcons holds those at newly
        /// sticky positions.
        /// </summary>
        public readonly IReadOnlyList<ReelLinePositionIconInfo> PreviousIcons;
        public readonly IReadOnlyList<ReelLinePositionIconInfo> CurrentIcons;

        public MolezillaCoinsGrabIconsAnimationModelDto(int reelEngineIndex, IReadOnlyList<ReelLinePositionIconInfo> previousIcons, IReadOnlyList<ReelLinePositionIconInfo> currentIcons, double coinsAmount, bool isFirstRespin, bool isLastRespin)
        {
            ReelEngineIndex = reelEngineIndex;
            IsFirstRespin = isFirstRespin;
            IsLastRespin = isLastRespin;

            PreviousIcons = previousIcons;
            CurrentIcons = currentIcons;
            CoinsAmount = coinsAmount;
        }
    }
}
