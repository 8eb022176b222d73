/*
 * Per-spin result for the wheel bonus, built by WheelBonusGameDataBuilder.BuildClickDto. It
 * carries the won sector, the win amounts and free spins count, which wheel was spun, whether the
 * golden wheel comes next, and the prize list for the next spin.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Bonus.WheelBonus.Dto;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.Machines.Slots.Bonus.WheelBonus
{
    public class WheelBonusGameClickModel : MiniGameClickModel
    {
        public readonly WheelBonusPrizeDTO WonItem;
        public readonly int FreeSpinsCount;
        public readonly bool WasFreeSpins;
        public readonly double JackpotWinAmount;
        public readonly double TotalWinAmount;
        public readonly bool IsRegularWheel;
        public readonly bool IsNextGoldenWheel;
        public readonly List<WheelBonusPrizeDTO> WheelPrizeItems; 

        /// <summary>
        /// The constructor takes totalWinAmount before jackpotWinAmount, both doubles, so swapping
        /// them at a call site still compiles. WasFreeSpins holds the previous step's free spins
        /// flag, not this step's.
        /// </summary>
        public WheelBonusGameClickModel(MiniGameClickState state, WheelBonusPrizeDTO wonItem, double totalWinAmount, double jackpotWinAmount,
            int freeSpinsCount, bool wasFreeSpins, bool isRegularWheel, bool isNextGoldenWheel,
            List<WheelBonusPrizeDTO> wheelPrizeItems)
            : base(state)
        {
            WonItem = wonItem;
            FreeSpinsCount = freeSpinsCount;
            WasFreeSpins = wasFreeSpins;
            IsRegularWheel = isRegularWheel;
            IsNextGoldenWheel = isNextGoldenWheel;
            WheelPrizeItems = wheelPrizeItems;
            JackpotWinAmount = jackpotWinAmount;
            TotalWinAmount = totalWinAmount;
        }
    }
}
