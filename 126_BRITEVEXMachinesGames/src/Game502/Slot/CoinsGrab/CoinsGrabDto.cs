/*
 * Two immutable data carriers for the coins-grab respin. CoinsGrabDto holds a total and a current
 * count, the combined win amount, the average bet, a respin mode and the per-combination amounts,
 * all fixed at construction. RespinIconsDto pairs a reel position with an icon index.
 */
using System.Collections.Generic;
using ReelsEngine.HugeReel.Spin;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.Dto;

namespace BRITEVEX.Machines.Games.Game502.Slot.CoinsGrab
{
    public class CoinsGrabDto
    {
        public readonly int Total;
        public readonly int Current;
        public readonly double CombinationsWinAmount;
        public readonly double AverageBet;
        public readonly int RespinMode;
        public readonly List<double> CombinationAmounts; 
        
        public CoinsGrabDto(int total, int current, double combinationsWinAmount, double averageBet, int respinMode, List<double> combinationAmounts)
        {
            // The list is kept as the same reference the caller passed. Readonly only stops the
            // field from being reassigned, so later changes to that list by anyone holding it show
            // through here.
            CombinationAmounts = combinationAmounts;
            RespinMode = respinMode;
            CombinationsWinAmount = combinationsWinAmount;
            AverageBet = averageBet;
            Current = current;
            Total = total;
        }
    }

    public class RespinIconsDto
    {
        public readonly int Position;
        public readonly int Icon;

        public RespinIconsDto(int position, int icon)
        {
            Position = position;
            Icon = icon;
        }
    }
}
