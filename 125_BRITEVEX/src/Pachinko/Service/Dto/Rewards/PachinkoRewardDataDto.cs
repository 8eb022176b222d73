/*
 * Base reward data; the converter uses it for any unmapped skuId.
 */
namespace BRITEVEX.Pachinko.Service.Dto.Rewards
{
    public class PachinkoRewardDataDto
    {
        public double amount;
    }
}
