/*
 * Computes a prize pool from a seed, a total bet and multipliers; prizePoolMultiplier defaults to
 * 1.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot
{
    public interface IReelsJackpotPrizePoolCalculator
    {
        double CalculatePrizePool(double seed, double totalBet, double totalBetMultiplier, int prizePoolMultiplier = 1);
    }
}
