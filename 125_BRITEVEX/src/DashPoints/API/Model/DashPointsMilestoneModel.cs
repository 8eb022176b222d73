/*
 * Holds one milestone on the points track, pairing a free and a premium reward with the points
 * needed to reach it. UpdateCurrentPoints marks the milestone reached once the points meet the
 * threshold. It also moves both rewards from NotReached to CollectAvailable and leaves any other
 * reward state as it was.
 */
namespace BRITEVEX.DashPoints.API.Model {
    public class DashPointsMilestoneModel {
        /// <summary>
        /// Placeholder milestone with index -1 and a threshold of zero points; it starts unreached
        /// and uses the shared empty reward for both tracks.
        /// </summary>
        public static readonly DashPointsMilestoneModel Empty = new DashPointsMilestoneModel(-1, 0, DashPointsRewardModel.Empty,
            DashPointsRewardModel.Empty, false);

        public readonly int MilestoneIndex;
        public readonly long PointsNeeded;
        public readonly DashPointsRewardModel FreeReward;
        public readonly DashPointsRewardModel PremiumReward;

        public DashPointsMilestoneModel(int milestoneIndex, long pointsNeeded, DashPointsRewardModel freeReward,
            DashPointsRewardModel premiumReward, bool isReached) {
            MilestoneIndex = milestoneIndex;
            PointsNeeded = pointsNeeded;
            FreeReward = freeReward;
            PremiumReward = premiumReward;
            IsReached = isReached;
        }

        public bool IsReached { get; private set; }

        /// <summary>
        /// The change only goes one way: once reached, later calls return at once, so a lower total
        /// never resets it. Example: with PointsNeeded 500, a call with 499 does nothing and a call
        /// with 500 marks it reached.
        /// </summary>
        public void UpdateCurrentPoints(int pointsAmount) {
            if (IsReached) {
                return;
            }
            if (pointsAmount >= PointsNeeded) {
                IsReached = true;
                FreeReward.State = FreeReward.State == DashPointsRewardState.NotReached
                    ? DashPointsRewardState.CollectAvailable
                    : FreeReward.State;
                PremiumReward.State = PremiumReward.State == DashPointsRewardState.NotReached
                    ? DashPointsRewardState.CollectAvailable
                    : PremiumReward.State;
            }
        }
    }
}
