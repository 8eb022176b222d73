/*
 * Builds the full milestone progress model from one user-state DTO. Milestones are sorted by
 * required points, each gets progress flags computed against the current point total, and each is
 * converted by the single-milestone builder. Overflow rewards go through the rewards builder.
 */
using BRITEVEX.ShinyChallenge.Common.Model;
using BRITEVEX.ShinyChallenge.Common.Service.Dto;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.ShinyChallenge.Common.Interactor.ModelBuilders
{
    internal class ShinyChallengeMilestonesUserStateModelBuilder : IShinyChallengeMilestonesUserStateModelBuilder
    {
        private readonly IShinyChallengeMilestoneModelBuilder _modelBuilder;
        private readonly IShinyChallengeRewardsModelBuilder _rewardsModelBuilder;

        public ShinyChallengeMilestonesUserStateModelBuilder(
            IShinyChallengeMilestoneModelBuilder modelBuilder, 
            IShinyChallengeRewardsModelBuilder rewardsModelBuilder
        ) {
            _modelBuilder = modelBuilder;
            _rewardsModelBuilder = rewardsModelBuilder;
        } 

        public ShinyChallengeMilestonesUserStateModel Build(MilestoneUserStateDto dto) {
            // A missing DTO or milestone array yields null instead of an exception, but a null
            // overflowRewards array still throws later in the rewards builder.
            if (dto?.milestones == null)
            {
                return null;
            }

            var sortedMilestones = dto.milestones.ToList();
            // Sorting works on a copy, so the DTO array keeps its order. List.Sort is unstable, so
            // milestones with equal points may swap, and the id i follows this sorted order.
            sortedMilestones.Sort((ml1, ml2) => ml1.points.CompareTo(ml2.points));

            var modelsList = new List<ShinyChallengeMilestoneModel>(dto.milestones.Length);

            for (var i = 0; i < sortedMilestones.Count; i++)
            {
                var milestone = sortedMilestones[i];
                var isAchieved = milestone.points <= dto.currentPoints;
                // Example with points 10, 20, 30 and currentPoints 15: index 0 is achieved and,
                // since 20 > 15, also last achieved. Index 1 follows the last achieved one, so it
                // is next to achieve. Index 2 gets neither flag. With currentPoints 0, only index
                // 0 is next to achieve.
                var isLastAchieved = isAchieved && (sortedMilestones.Count == i + 1 || sortedMilestones[i + 1].points > dto.currentPoints);
                var isNextToAchieve = !isAchieved && (i == 0 || modelsList.Last().IsLastAchieved);
                modelsList.Add(_modelBuilder.Build(milestone, i, isAchieved, isLastAchieved, isNextToAchieve));
            }

            var overflowRewards = _rewardsModelBuilder.Build(dto.overflowRewards);

            return new ShinyChallengeMilestonesUserStateModel(
                dto.currentPoints, 
                dto.maxPoints,
                dto.assetId.ToString(),
                modelsList.ToArray(),
                overflowRewards
            );
        }
    }
}
