/*
 * Reward data with no extra fields; it carries only the base amount.
 */
namespace BRITEVEX.Pachinko.Service.Dto.Rewards
{
    public class PachinkoGemsRewardDataDto : PachinkoRewardDataDto
    {
    }
}
