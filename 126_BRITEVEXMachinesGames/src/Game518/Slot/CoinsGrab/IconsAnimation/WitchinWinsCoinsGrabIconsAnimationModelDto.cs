/*
 * Immutable result of the coins grab data builder. It implements both the model and the view dto
 * interfaces so the same object passes through both stages, and every value is set once in the
 * constructor.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines.Games.Game518.Slot.CoinsGrab.IconsAnimation
{
    public class WitchinWinsCoinsGrabIconsAnimationModelDto : IFeatureModelDto, IFeatureViewDto
    {
        public readonly bool IsFirstRespin;
        public readonly bool IsLastRespin;

        public readonly double WinAmount;
        
        /// <summary>
        /// 0 on the first respin and 1 afterwards, as chosen by the data builder.
        /// </summary>
        public readonly int ReelEngineIndex;
        /// <summary>
        /// Icons already held before this spin; CurrentIcons holds the newly landed ones.
        /// </summary>
        public readonly IList<ReelLinePositionIconInfo> PreviousIcons;
        public readonly IList<ReelLinePositionIconInfo> CurrentIcons;
        /// <summary>
        /// May be padded with zeros so it has at least as many entries as CurrentIcons.
        /// </summary>
        public readonly IReadOnlyList<double> CurrentIconsAmount;

        public WitchinWinsCoinsGrabIconsAnimationModelDto(
            int reelEngineIndex,
            IList<ReelLinePositionIconInfo> previousIcons,
            IList<ReelLinePositionIconInfo> currentIcons,
            IReadOnlyList<double> currentIconsAmount,
            double winAmount,

            bool isFirstRespin,
            bool isLastRespin)
        {
            ReelEngineIndex = reelEngineIndex;

            PreviousIcons = previousIcons;
            CurrentIcons = currentIcons;
            CurrentIconsAmount = currentIconsAmount;

            WinAmount = winAmount;

            IsFirstRespin = isFirstRespin;
            IsLastRespin = isLastRespin;
        }
    }
}
