/*
 * Holds the points total, expiry time, milestones and purchase flag for the points track. From
 * these it derives which milestone is current, which comes next and whether any reward awaits
 * collection. The sentinels Empty, Initial and Expired carry identical data and are told apart
 * only by reference, which IsValid and IsNotValid rely on. UpdateCurrentPoints raises the total
 * and pushes it into every milestone.
 */
using System;
using System.Linq;
using Core.Utils;
using SF.Common.Utils;

namespace BRITEVEX.DashPoints.API.Model {
    public class DashPointsStateModel {
        public static readonly DashPointsStateModel Empty = new DashPointsStateModel(0, DateTime.MinValue,
            Array<DashPointsMilestoneModel>.Empty, Array<DashPointsProgressiveMilestoneModel>.Empty, false, String.Empty);

        public static readonly DashPointsStateModel Initial = new DashPointsStateModel(0, DateTime.MinValue,
            Array<DashPointsMilestoneModel>.Empty, Array<DashPointsProgressiveMilestoneModel>.Empty, false, String.Empty);

        public static readonly DashPointsStateModel Expired = new DashPointsStateModel(0, DateTime.MinValue,
            Array<DashPointsMilestoneModel>.Empty, Array<DashPointsProgressiveMilestoneModel>.Empty, false, String.Empty);

        public readonly DateTime Expiration;
        public readonly DashPointsMilestoneModel[] Milestones;
        public readonly DashPointsProgressiveMilestoneModel[] ProgressiveMilestones;
        public readonly bool IsPurchased;
        public readonly string BundlesAssetId;

        private int _currentPoints;

        public DashPointsStateModel(int currentPoints, DateTime expiration, DashPointsMilestoneModel[] milestones,
            DashPointsProgressiveMilestoneModel[] progressiveMilestones, bool isPurchased, string bundlesAssetId) {
            _currentPoints = currentPoints;
            Expiration = expiration;
            Milestones = milestones;
            IsPurchased = isPurchased;
            BundlesAssetId = bundlesAssetId;
            ProgressiveMilestones = progressiveMilestones;
        }

        /// <summary>
        /// True when no milestone needs more than the current points, because NextMilestone then
        /// falls back to CurrentMilestone. With no milestones both resolve to the Empty milestone,
        /// so this is also true.
        /// </summary>
        public bool IsAllMilestonesCompleted => CurrentMilestone == NextMilestone;
        public int CurrentPoints => _currentPoints;

        public long MaximumPoints => Milestones.Length == 0 ? 0 : Milestones.Max(milestone => milestone.PointsNeeded);

        /// <summary>
        /// &amp;&amp; binds tighter than ||. A milestone therefore matches if it is reached with a
        /// collectable free reward, or if the track is purchased and its premium reward is
        /// collectable.
        /// </summary>
        public bool IsMilestoneReached => Milestones.Any(element =>
            element.IsReached && element.FreeReward.State == DashPointsRewardState.CollectAvailable ||
            IsPurchased && element.PremiumReward.State == DashPointsRewardState.CollectAvailable);

        /// <summary>
        /// Walks Milestones in array order. Example: with thresholds 100, 200 and 300, a total of
        /// 250 gives 200 as current and 300 as next; at 300 points both are the 300 milestone.
        /// </summary>
        public DashPointsMilestoneModel CurrentMilestone => Milestones.LastOrDefault(r => r.PointsNeeded <= _currentPoints) ?? DashPointsMilestoneModel.Empty;
        public DashPointsMilestoneModel FreeMilestoneToShow => Milestones.FirstOrDefault(m => m.IsReached && m.FreeReward.State == DashPointsRewardState.CollectAvailable) ?? NextMilestone;
        public DashPointsMilestoneModel NextMilestone => Milestones.FirstOrDefault(r => r.PointsNeeded > _currentPoints) ?? CurrentMilestone;
        public DashPointsMilestoneModel LastMilestone => Milestones.LastOrDefault() ?? DashPointsMilestoneModel.Empty;

        public bool IsValid => this != Empty && this != Initial && this != Expired;
        public bool IsNotValid => this == Empty || this == Initial || this == Expired;

        public void UpdateCurrentPoints(int pointsAmount) {
            // Lower totals are ignored, so the stored points never move backwards.
            if (pointsAmount >= _currentPoints) {
                _currentPoints = pointsAmount;
                Milestones.Each(m => m.UpdateCurrentPoints(pointsAmount));
            }
        }
    }
}
