/*
 * Maps a total bet to a probability by linear interpolation across the bet range. The first data
 * point is treated as the minimum and the last as the maximum. Both public methods use the same
 * clamped relative position between 0 and 1.
 */
using System.Linq;
using BRITEVEX.SlotoHeroes.Data.Messaging;

namespace BRITEVEX.SlotoHeroes.Utils
{
    public static class SlotoHeroesUtil
    {
        public static double CalculateFakeReelsProbability(double totalBet, SlotoHeroesProbabilityDataPointsDto probabilityData)
        {
            var relativePositionInBetRange = CalcRelativePositionInBetRange(totalBet, probabilityData);
            // Only the first and last points are used; points in between are ignored. For example,
            // with points (bet 100, p 0.2) and (bet 1000, p 0.8), a bet of 550 gives position 0.5,
            // so the result is 0.2 + 0.6 × 0.5 = 0.5.
            var minProbability = probabilityData.probabilityDataPoints.FirstOrDefault().probability;
            var maxProbability = probabilityData.probabilityDataPoints.LastOrDefault().probability;

            return minProbability + (maxProbability - minProbability) * relativePositionInBetRange;
        }
        
        public static double CalculateWidgetIndicatorProbability(double totalBet, SlotoHeroesProbabilityDataPointsDto probabilityData)
        {
            var relativePositionInBetRange = CalcRelativePositionInBetRange(totalBet, probabilityData);
            
            // The indicator always spans 0.1 to 1.0, whatever probabilities the data holds. A bet
            // at or below the first point's totalBet gives 0.1, and one at or above the last gives
            // 1.0.
            const double minIndicatorProbability = 0.1;
            const double deltaProbability = 1 - minIndicatorProbability;

            return minIndicatorProbability + deltaProbability * relativePositionInBetRange;
        }

        private static double CalcRelativePositionInBetRange(
            double totalBet, 
            SlotoHeroesProbabilityDataPointsDto probabilityData)
        {
            var minTotalBet = probabilityData.probabilityDataPoints.FirstOrDefault().totalBet;
            var maxTotalBet = probabilityData.probabilityDataPoints.LastOrDefault().totalBet;
            // Clamps the bet into the range of the data. With a range of 100 to 1000, a bet of
            // 2000 becomes 1000 (position 1) and a bet of 50 becomes 100 (position 0).
            var totalBetInBetRange = totalBet > maxTotalBet
                ? maxTotalBet
                : totalBet < minTotalBet
                    ? minTotalBet
                    : totalBet;
            
            return (totalBetInBetRange - minTotalBet) / (maxTotalBet - minTotalBet);
        }
    }
}
