/*
 * Holds one coin-grab result and serves as both the model and the view object, so the builder can
 * pass the same instance on to the view step unchanged. Every field is set once in the
 * constructor, whose parameter order differs from the field order.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature
{
    public class CoinsGrabFeatureDto : IFeatureModelDto, IFeatureViewDto
    {
        public readonly IReadOnlyList<ReelLinePositionIconInfo> AnimationIcons;
        public readonly IReadOnlyDictionary<int, ScatterBucksWinInfos> PositionWins;
        /// <summary>
        /// Receives the progressive-0 prize; it is 0 when that progressive did not just finish.
        /// </summary>
        public readonly double GrandJackpotWinAmount;
        public readonly bool IsRespinFeatureFinish;
        public readonly double WinAmount;
        public readonly bool IsCashLink;
        /// <summary>
        /// Summed prizes of won jackpots 2, 1 and 0; the obsolete builder passes 0 here and for
        /// BlastWinAmount.
        /// </summary>
        public readonly double DelayedJackpotWinAmount;
        public readonly double BlastWinAmount;

        public CoinsGrabFeatureDto(double winAmount, IReadOnlyList<ReelLinePositionIconInfo> animationIcons,
            IReadOnlyDictionary<int, ScatterBucksWinInfos> positionWins, double grandJackpotWinAmount,
            bool isRespinFeatureFinish, bool isCashLink, double delayedJackpotWinAmount,
            double blastWinAmount)
        {
            WinAmount = winAmount;
            AnimationIcons = animationIcons;
            PositionWins = positionWins;
            GrandJackpotWinAmount = grandJackpotWinAmount;
            IsRespinFeatureFinish = isRespinFeatureFinish;
            IsCashLink = isCashLink;
            DelayedJackpotWinAmount = delayedJackpotWinAmount;
            BlastWinAmount = blastWinAmount;
        }
    }
}
