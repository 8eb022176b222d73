/*
 * Immutable snapshot of one milestone: required points, asset id, rewards, its index in
 * points-sorted order, and three progress flags. The milestone builder checks the flag
 * combinations before construction. The Rewards list itself stays mutable even though the field is
 * readonly.
 */
using System.Collections.Generic;

namespace BRITEVEX.ShinyChallenge.Common.Model
{
    internal class ShinyChallengeMilestoneModel
    {
        public readonly int PointsRequired;
        public readonly string AssetId;
        public readonly List<ShinyChallengeMilestoneRewardModel> Rewards;

        public readonly int Id;
        public readonly bool IsAchieved;
        public readonly bool IsLastAchieved;
        public readonly bool IsNextToAchieve;

        public ShinyChallengeMilestoneModel(
            int pointsRequired,
            string assetId,
            List<ShinyChallengeMilestoneRewardModel> rewards,
            int id,
            bool isAchieved,
            bool isLastAchieved,
            bool isNextToAchieve
        ) {
            PointsRequired = pointsRequired;
            AssetId = assetId;
            Rewards = rewards;

            Id = id;
            IsAchieved = isAchieved;
            IsLastAchieved = isLastAchieved;
            IsNextToAchieve = isNextToAchieve;
        }
    }
}
