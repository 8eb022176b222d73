/*
 * Extends the base coins-grab DTO with the chip multiplier list read from the ICONS_GROUPS feature
 * state, so the view side of coin grab receives the same per-position multipliers as the chain
 * reaction.
 */
using BRITEVEX.Machines.Games.Game487.Slot.ChainReaction;
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature;

namespace BRITEVEX.Machines.Games.Game487.Slot.CoinGrab.Dto
{
    public class HappyLionCrackItCoinsGrabFeatureDto : CoinsGrabFeatureDto       
    {
        /// <summary>
        /// Position and multiplier pairs; may be empty when the response carries no ICONS_GROUPS
        /// state.
        /// </summary>
        public readonly List<ChainReactionChipMultiplierModel> GroupIconsMultiplier;

        public HappyLionCrackItCoinsGrabFeatureDto(
                double winAmount, 
                IReadOnlyList<ReelLinePositionIconInfo> animationIcons, 
                IReadOnlyDictionary<int, ScatterBucksWinInfos> positionWins, 
                double grandJackpotWinAmount, 
                bool isRespinFeatureFinish, 
                bool isCashLink, 
                double delayedJackpotWinAmount, 
                double blastWinAmount,
                List<ChainReactionChipMultiplierModel> groupIconsMultiplier) : base(winAmount, animationIcons, positionWins, grandJackpotWinAmount, isRespinFeatureFinish, isCashLink, delayedJackpotWinAmount, blastWinAmount)
        {            
            GroupIconsMultiplier = groupIconsMultiplier;
        }
    }
}
