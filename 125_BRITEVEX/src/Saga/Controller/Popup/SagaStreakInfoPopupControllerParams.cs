/*
 * Immutable inputs for SagaStreakInfoPopupController: the streak reward list and a star amount,
 * both passed to its presenter. The popup shows only when Rewards holds at least six entries.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using BRITEVEX.DashPoints.API.Model;

namespace BRITEVEX.Saga.Controller.Popup
{
    [UsedImplicitly]
    public class SagaStreakInfoPopupControllerParams
    {
        public readonly List<DashPointsRewardModel> Rewards;
        public readonly int StarsAmount;
        
        public SagaStreakInfoPopupControllerParams(
            List<DashPointsRewardModel> rewards,
            int starsAmount)
        {
            Rewards = rewards;
            StarsAmount = starsAmount;
        }
    }
}
