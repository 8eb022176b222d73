/*
 * Immutable record of a progressive milestone: one reward, whether it is reached and the points it
 * needs. Empty uses PointsNeeded -1 and the shared empty reward.
 */
namespace BRITEVEX.DashPoints.API.Model {
    public class DashPointsProgressiveMilestoneModel {
        public static readonly DashPointsProgressiveMilestoneModel Empty = new DashPointsProgressiveMilestoneModel(DashPointsRewardModel.Empty, false, -1);
        
        public readonly DashPointsRewardModel Reward;
        public readonly bool IsReached;
        public readonly long PointsNeeded;

        public DashPointsProgressiveMilestoneModel(DashPointsRewardModel reward, bool isReached, long pointsNeeded) {
            Reward = reward;
            IsReached = isReached;
            PointsNeeded = pointsNeeded;
        }
    }
}
