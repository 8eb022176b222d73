/*
 * Immutable pair of reward type and numeric value; the type is None when the storage mutator does
 * not recognise the reward name.
 */
namespace BRITEVEX.ShinyChallenge.Common.Model
{
    internal class ShinyChallengeReward
    {
        public ShinyChallengeReward(ShinyChallengeRewardType rewardType, double rewardValue) {
            RewardType = rewardType;
            RewardValue = rewardValue;
        }

        public ShinyChallengeRewardType RewardType { get; }
        public double RewardValue { get; }
    }
}
