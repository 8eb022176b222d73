/*
 * Carries coin-grab results onward by extending the delayed personal jackpot DTO with three extra
 * values: the number of unlocked gamefields, the won jackpots grouped by type, and the super multi
 * coin grab flag. Every base argument is passed straight to the base constructor.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots.EventInfoType;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.DelayPersonalJackpots;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Games.Game520.Slot.CoinGrab.Jackpot;

namespace BRITEVEX.Machines.Games.Game520.Slot.CoinGrab
{
    public class
        GrandSumoCoinsGrabFeatureDto : DelayPersonalJackpotsCoinsGrabFeatureDto
    {
        /// <summary>
        /// The data builder passes the independent reels mode id minus one here.
        /// </summary>
        public int UnlockedGamefields;
        /// <summary>
        /// Это супер мульти кингрэб? Не коингрэб. Мульти потому что индикатор на любой.
        /// </summary>
        public bool SuperMultiCoingrab;
        /// <summary>
        /// The data builder passes four lists, one for each of GrandSumo0 to GrandSumo3, and any of
        /// them may be empty.
        /// </summary>
        public Dictionary<GrandSumoJackpotType, List<GrandSumoPersonalJackpotShowPopupEventInfo>> JackpotsByType;

        /// <summary>
        /// superMultiCoingrab defaults to false, so callers that omit it get a regular coin grab.
        /// </summary>
        public GrandSumoCoinsGrabFeatureDto(
            double winAmount,
            IReadOnlyList<ReelLinePositionIconInfo>
                animationIcons,
            IReadOnlyDictionary
                <int, ScatterBucksWinInfos> positionWins,
            double grandJackpotWinAmount,
            bool isRespinFeatureFinish,
            bool isCashLink,
            double delayedJackpotWinAmount,
            List<PersonalJackpotShowPopupEventInfo> personalJackpotInfos,
             int unlockedGamefields,
             Dictionary<GrandSumoJackpotType, List<GrandSumoPersonalJackpotShowPopupEventInfo>> jackpotsByType,
            bool superMultiCoingrab = false) : base(winAmount, animationIcons, positionWins, grandJackpotWinAmount, isRespinFeatureFinish, isCashLink, delayedJackpotWinAmount, personalJackpotInfos)
        {
            UnlockedGamefields = unlockedGamefields;
            JackpotsByType = jackpotsByType;
            SuperMultiCoingrab = superMultiCoingrab;
        }
    }
}
