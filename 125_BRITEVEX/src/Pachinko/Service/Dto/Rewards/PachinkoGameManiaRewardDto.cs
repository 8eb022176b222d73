/*
 * Reward data with a machine number and a long duration.
 */
namespace BRITEVEX.Pachinko.Service.Dto.Rewards
{
    public class PachinkoGameManiaRewardDto : PachinkoRewardDataDto
    {
        public int machine;
        public long duration;
    }
}
