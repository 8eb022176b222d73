/*
 * Reward data adding a long duration to the base amount.
 */
namespace BRITEVEX.Pachinko.Service.Dto.Rewards
{
    public class PachinkoDiceRewardDataDto : PachinkoRewardDataDto
    {
        public long duration;
    }
}
