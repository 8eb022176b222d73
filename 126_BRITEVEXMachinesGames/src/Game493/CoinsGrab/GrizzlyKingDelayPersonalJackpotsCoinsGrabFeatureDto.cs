/*
 * Carries the base delayed-personal-jackpot coin-grab model plus one flag telling whether this
 * round is a super coin grab. Every other constructor argument is passed to the base unchanged, in
 * the same order.
 */
namespace BRITEVEX.Machines.Games.Game493.CoinsGrab
{
    using System.Collections.Generic;

    using Machines.Slots.Components.PersonalJackpots.EventInfoType;

    using Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature;
    using Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.DelayPersonalJackpots;

    using Slots.Games.Common.Features.Dto.Icons;

    public class GrizzlyKingDelayPersonalJackpotsCoinsGrabFeatureDto : DelayPersonalJackpotsCoinsGrabFeatureDto
    {
        /// <summary>
        /// Set once in the constructor and read by the action source when it builds the win popup
        /// event info.
        /// </summary>
        public readonly bool IsSuperCoinGrab;

        public GrizzlyKingDelayPersonalJackpotsCoinsGrabFeatureDto(
            double winAmount,
            IReadOnlyList<ReelLinePositionIconInfo> animationIcons,
            IReadOnlyDictionary<int, ScatterBucksWinInfos> positionWins,
            double grandJackpotWinAmount,
            bool isRespinFeatureFinish,
            bool isCashLink,
            double delayedJackpotWinAmount,
            List<PersonalJackpotShowPopupEventInfo> personalJackpotInfos,
            bool isSuperCoinGrab)
            : base(winAmount, animationIcons, positionWins, grandJackpotWinAmount,
                isRespinFeatureFinish, isCashLink, delayedJackpotWinAmount,
                personalJackpotInfos)
        {
            IsSuperCoinGrab = isSuperCoinGrab;
        }
    }
}
