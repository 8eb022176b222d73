/*
 * Immutable snapshot of milestone progress: current and maximum points, the asset id as a string,
 * milestones in ascending order of required points, and overflow rewards. When the user-state
 * builder creates it, each milestone's Id equals its index in the array.
 */
using System.Collections.Generic;

namespace BRITEVEX.ShinyChallenge.Common.Model
{
    internal class ShinyChallengeMilestonesUserStateModel
    {
        public readonly int Points;
        public readonly int MaxPoints;
        public readonly string AssetId;
        public readonly ShinyChallengeMilestoneModel[] ShinyChallengeMilestones;
        public readonly List<ShinyChallengeMilestoneRewardModel> OverflowRewards;

        public ShinyChallengeMilestonesUserStateModel(
            int points,
            int maxPoints,
            string assetId,
            ShinyChallengeMilestoneModel[] shinyChallengeMilestones,
            List<ShinyChallengeMilestoneRewardModel> overflowRewards
        ) {
            Points = points;
            MaxPoints = maxPoints;
            AssetId = assetId;
            ShinyChallengeMilestones = shinyChallengeMilestones;
            OverflowRewards = overflowRewards;
        }
    }
}
