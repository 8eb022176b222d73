/*
 * Reward data adding a long duration field to the base amount.
 */
namespace BRITEVEX.Pachinko.Service.Dto.Rewards
{
    public class PachinkoLevelBoomRewardDataDto : PachinkoRewardDataDto
    {
        public long duration;
    }
}
