/*
 * Carries the coin grab feature model with one extra value, the active game field. The data
 * builder reads this value from the response's RespinMode state. The action source uses it in the
 * end popup and as the grand jackpot id.
 */
namespace BRITEVEX.Machines.Games.Game480.Slot.CoinGrab
{
    using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature;
    using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
    using System.Collections.Generic;

    public class CashSquadCoinGrabFeatureDto : CoinsGrabFeatureDto
    {
        /// <summary>
        /// 0 when the response had no FEATURE_MODE state.
        /// </summary>
        public readonly int ActiveGameField;

        public CashSquadCoinGrabFeatureDto(double winAmount, IReadOnlyList<ReelLinePositionIconInfo> animationIcons, IReadOnlyDictionary<int, ScatterBucksWinInfos> positionWins, double grandJackpotWinAmount, bool isRespinFeatureFinish, bool isCashLink, double delayedJackpotWinAmount, double blastWinAmount, int activeGameField)
            : base(winAmount, animationIcons, positionWins, grandJackpotWinAmount, isRespinFeatureFinish, isCashLink, delayedJackpotWinAmount, blastWinAmount)
        {
            this.ActiveGameField = activeGameField;
        }
    }
}
