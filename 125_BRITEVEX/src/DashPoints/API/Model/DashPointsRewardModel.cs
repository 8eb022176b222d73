/*
 * Describes one reward on the points track: its points threshold, bundle and reward ids, type and
 * order, the resolved bundle and card package, and a collection state.
 */
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.DashPoints.API.Enum;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SlotoCards.API.Model;

namespace BRITEVEX.DashPoints.API.Model {
    public class DashPointsRewardModel {        
        public readonly int PointsNeeded;
        public readonly string BundleId;
        public readonly string RewardId;
        public readonly int Order;
        public readonly DashPointsRewardType Type;
        public readonly BundleModel BundleModel;
        public readonly PackageInfoModel CardsPackageReward;

        /// <summary>
        /// Shared placeholder with Unknown type and state, zero points and order, and empty bundle
        /// and package models.
        /// </summary>
        public static readonly DashPointsRewardModel Empty = new DashPointsRewardModel(0, string.Empty, string.Empty,
            DashPointsRewardType.Unknown, 0, DashPointsRewardState.Unknown, BundleModel.Empty, PackageInfoModel.Empty);


        /// <summary>
        /// State is the only mutable field. DashPointsMilestoneModel.UpdateCurrentPoints writes it
        /// in place, so every holder of this instance sees the change.
        /// </summary>
        public DashPointsRewardState State;
        public DashPointsRewardModel(int pointsNeeded, string bundleId, string rewardId, DashPointsRewardType type,
            int order, DashPointsRewardState state, BundleModel bundleModel, PackageInfoModel cardsPackageReward) {
            PointsNeeded = pointsNeeded;
            BundleId = bundleId;
            RewardId = rewardId;
            Type = type;
            Order = order;
            State = state;
            BundleModel = bundleModel;
            CardsPackageReward = cardsPackageReward;
        }
    }
}
