/*
 * Wire shape of one wedge, including its rewards and its multiplier.
 */
namespace BRITEVEX.WheelOfStarsV2.Common.Service.Dto
{
    public class WedgeDto
    {
        public int index;
        public int baseAmount;
        public int finalAmount;
        public double multiplier;
        public RewardDto[] rewards;
    }
}
