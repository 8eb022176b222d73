/*
 * Changes to a game: extra jackpot ball count, bucket indexes and reward pins.
 */
namespace BRITEVEX.Pachinko.Service.Dto
{
    public class PachinkoGameDiffDto
    {
        public int additionalJackpotBalls;
        public int[] bucketIndexes;
        public PachinkoRewardPinDto[] pins;
    }
}
