/*
 * Reward data with chips value, chips amount and game owner.
 */
namespace BRITEVEX.Pachinko.Service.Dto.Rewards
{
    public class PachinkoSicBoRewardDataDto : PachinkoRewardDataDto
    {
        public double chipsValue;
        public int chipsAmount;
        public string gameOwner;
    }
}
