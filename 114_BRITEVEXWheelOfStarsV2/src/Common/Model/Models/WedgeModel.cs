/*
 * Immutable wedge with a multiplier, its rewards and two indexes: a view index and a backend
 * index, which WheelModel compares with its stored winning wedge value.
 */
namespace BRITEVEX.WheelOfStarsV2.Common.Model.Models
{
    public class WedgeModel
    {
        public readonly double Multiplier;
        public readonly int ViewIndex;
        public readonly int BackendIndex;
        public readonly RewardModel[] Rewards;

        public WedgeModel(double multiplier, int viewIndex, int backendIndex, RewardModel[] rewards)
        {
            Multiplier = multiplier;
            ViewIndex = viewIndex;
            BackendIndex = backendIndex;
            Rewards = rewards;
        }
    }
}
