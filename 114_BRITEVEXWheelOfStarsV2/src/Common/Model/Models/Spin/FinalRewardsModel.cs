/*
 * Holds the extra rewards of a finished game as the array passed to the constructor.
 */
namespace BRITEVEX.WheelOfStarsV2.Common.Model.Models.Spin
{
    public class FinalRewardsModel
    {
        public readonly RewardModel[] ExtraRewards;

        public FinalRewardsModel(RewardModel[] extraRewards)
        {
            ExtraRewards = extraRewards;
        }
    }
}
