/*
 * Reward data adding no fields to PachinkoRewardDataDto; only amount is read.
 */
namespace BRITEVEX.Pachinko.Service.Dto.Rewards
{
    public class PachinkoCoinsRewardDataDto : PachinkoRewardDataDto
    {
    }
}
