/*
 * Carries the data a multi-feature popup needs: free-spin start and mode, respin mode, delayed
 * features and free-spin amount. The get-only properties are set at construction, and the
 * bonus-games flag changes only through UpdateBonusGamesState.
 */
using System.Collections.Generic;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Games.Game480.Slot.MultiFeature;

namespace BRITEVEX.Machines.Games.Game480.Slot.Popups
{
    public class CashSquadMultiPopupDto
    {
        public int RespinModeId { get; }

        public bool IsVegasCashMoneyCase { get; private set; }

        public int FreeSpinModeId { get; }

        public bool IsStartFreeSpins { get; }

        /// <summary>
        /// Any positive respin mode id counts, while 0 or a negative id means no coin grab.
        /// </summary>
        public bool IsCoinGrabAvailable => RespinModeId > 0;

        /// <summary>
        /// IsVegasCashMoneyCase stays false until UpdateBonusGamesState sets it, so a new instance
        /// depends on the other two flags.
        /// </summary>
        public bool IsAnyPopupAvailable => IsVegasCashMoneyCase || IsStartFreeSpins || IsCoinGrabAvailable;

        public bool IsFreeSpin { get; }

        public List<DelayedFeatureDto> DelayedFeatures;

        public int FreeSpinAmount;

        public CashSquadMultiPopupDto(bool isStartFreeSpins, int freeSpinModeId, int respinModeId,
            List<DelayedFeatureDto> delayedFeatures, bool isFreeSpin, int freeSpinAmount)
        {
            RespinModeId = respinModeId;
            FreeSpinModeId = freeSpinModeId;
            IsStartFreeSpins = isStartFreeSpins;
            DelayedFeatures = delayedFeatures;
            IsFreeSpin = isFreeSpin;
            FreeSpinAmount = freeSpinAmount;
        }

        public void UpdateBonusGamesState(bool hasBonusGames)
        {
            IsVegasCashMoneyCase = hasBonusGames;
        }
    }
}
