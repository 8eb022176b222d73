// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.MathFloorWithMultiplierReelsJackpotPrizePoolCalculator,
// the prize pool rounded down, then scaled by the prize pool multiplier (as its name says).
using System;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Abstract
{
    public class MathFloorWithMultiplierReelsJackpotPrizePoolCalculator : IReelsJackpotPrizePoolCalculator
    {
        // Guessed: the pool before rounding is the default one (seed plus total bet times its multiplier).
        public double CalculatePrizePool(double seed, double totalBet, double totalBetMultiplier, int prizePoolMultiplier = 1)
        {
            return Math.Floor(seed + totalBet * totalBetMultiplier) * prizePoolMultiplier;
        }
    }
}
