/*
 * Start-of-round data for the wheel bonus, built by WheelBonusGameDataBuilder.BuildStartDto. It
 * holds the prize list of the wheel shown first, whether that wheel is golden, the accumulated
 * free spins count, and the response's total win.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Bonus.WheelBonus.Dto;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.Machines.Slots.Bonus.WheelBonus
{
    public class WheelBonusGameStartModel:MiniGameStartModel
    {
        public readonly List<WheelBonusPrizeDTO> WheelPrizeItems;
        public readonly bool IsGoldenWheel;
        public readonly int FreeSpinsCount;
        public readonly double TotalWin;

        public WheelBonusGameStartModel(MiniGameStartState state, 
			List<WheelBonusPrizeDTO> wheelPrizeItems, 
			bool isGoldenWheel, int freeSpinsCount, double totalWin) 
            : base(state)
        {
            WheelPrizeItems = wheelPrizeItems;
            IsGoldenWheel = isGoldenWheel;
            FreeSpinsCount = freeSpinsCount;
            TotalWin = totalWin;
        }
    }
}
