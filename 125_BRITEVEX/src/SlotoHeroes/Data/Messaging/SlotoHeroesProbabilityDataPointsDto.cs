/*
 * Bet-to-probability points, read from the cache on each bet update, from which the machine
 * controller derives its fake-reels watermark probability.
 */
using SF.Common.Dto;

namespace BRITEVEX.SlotoHeroes.Data.Messaging
{
    public class SlotoHeroesProbabilityDataPointsDto : IDto
    {
        public SlotoHeroesProbabilityDataPointDto[] probabilityDataPoints;
    }

    public class SlotoHeroesProbabilityDataPointDto : IDto
    {
        public double totalBet;
        public double probability;
    }
}
