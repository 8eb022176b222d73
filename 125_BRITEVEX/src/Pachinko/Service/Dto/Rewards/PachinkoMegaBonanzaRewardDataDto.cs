/*
 * Reward data adding a long duration to the base amount.
 */
namespace BRITEVEX.Pachinko.Service.Dto.Rewards
{
    public class PachinkoMegaBonanzaRewardDataDto : PachinkoRewardDataDto
    {
        public long duration;
    }
}
