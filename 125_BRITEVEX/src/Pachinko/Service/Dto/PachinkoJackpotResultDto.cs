/*
 * Jackpot outcome: rewards, total and jackpot rewards, pins to reinitialise and per-ball drop
 * results.
 */
namespace BRITEVEX.Pachinko.Service.Dto
{
    public class PachinkoJackpotResultDto
    {
        public PachinkoRewardsDto[] rewards;
        public PachinkoRewardsDto[] totalRewards;
        public PachinkoRewardPinDto[] pinsToReInit;
        public PachinkoBallDto[] dropResults;
        public PachinkoRewardsDto[] jackpotRewards;
    }
}
