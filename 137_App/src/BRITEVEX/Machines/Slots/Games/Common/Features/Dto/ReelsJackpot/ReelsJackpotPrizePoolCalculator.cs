// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Dto.ReelsJackpot.ReelsJackpotPrizePoolCalculator,
// the default reels jackpot prize pool.
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto.ReelsJackpot
{
    public class ReelsJackpotPrizePoolCalculator : IReelsJackpotPrizePoolCalculator
    {
        // Guessed: no caller shows the rule; the seed plus the total bet times its multiplier, scaled by the pool multiplier.
        public virtual double CalculatePrizePool(double seed, double totalBet, double totalBetMultiplier, int prizePoolMultiplier = 1)
        {
            return (seed + totalBet * totalBetMultiplier) * prizePoolMultiplier;
        }
    }
}
