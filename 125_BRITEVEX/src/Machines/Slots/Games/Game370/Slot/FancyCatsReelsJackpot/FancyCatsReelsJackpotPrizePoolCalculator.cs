/*
 * Returns the seed rounded to a whole number and ignores the bet and both multipliers; Math.Round
 * rounds halves to even, so 2.5 gives 2.
 */
using System;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot;

namespace BRITEVEX.Machines.Slots.Games.Game370.Slot.FancyCatsReelsJackpot
{
    class FancyCatsReelsJackpotPrizePoolCalculator : IReelsJackpotPrizePoolCalculator
    {
        public double CalculatePrizePool(double seed, double totalBet, double totalBetMultiplier, int prizePoolMultiplier)
        {
            return Math.Round(seed);
        }
    }
}
