/*
 * Immutable pair of a reward type and a value, as returned in an array by the state extractor's
 * CalculateRewardsSummary.
 */
namespace BRITEVEX.ElevatorMiniGame.BonusGame.Model
{
    public class BonusGameRewardSummary
    {
        public BonusGameRewardSummary(string rewardType, double value)
        {
            RewardType = rewardType;
            Value = value;
        }

        public string RewardType { get; }
        public double Value { get; }
    }
}
