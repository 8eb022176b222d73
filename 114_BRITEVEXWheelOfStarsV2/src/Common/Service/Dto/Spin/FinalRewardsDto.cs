/*
 * Final rewards block of a spin response, holding the extra reward DTOs.
 */
namespace BRITEVEX.WheelOfStarsV2.Common.Service.Dto.Spin
{
    public class FinalRewardsDto
    {
        public RewardDto[] extraRewards;
    }
}
