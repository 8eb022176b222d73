/*
 * Carries the id of the reward that SagaStreakCollectRewardsController asks the arena rewards
 * service to collect.
 */
using JetBrains.Annotations;

namespace BRITEVEX.Saga.Controller.Popup
{
    [UsedImplicitly]
    public class SagaStreakCollectRewardsControllerParams
    {
        public readonly string RewardId;

        public SagaStreakCollectRewardsControllerParams(string rewardId)
        {
            RewardId = rewardId;
        }
    }
}
