/*
 * Turns one milestone DTO into an immutable milestone model. Reward conversion is handed to the
 * injected rewards builder, and the caller supplies the index and progress flags that are attached
 * to the model.
 */
using System;
using BRITEVEX.ShinyChallenge.Common.Model;
using BRITEVEX.ShinyChallenge.Common.Service.Dto;

namespace BRITEVEX.ShinyChallenge.Common.Interactor.ModelBuilders
{
    internal class ShinyChallengeMilestoneModelBuilder : IShinyChallengeMilestoneModelBuilder
    {
        private readonly IShinyChallengeRewardsModelBuilder _rewardsModelBuilder;

        public ShinyChallengeMilestoneModelBuilder(IShinyChallengeRewardsModelBuilder rewardsModelBuilder) {
            _rewardsModelBuilder = rewardsModelBuilder;
        }

        public ShinyChallengeMilestoneModel Build(
            MilestoneDto dto,      
            int id,
            bool isAchieved,
            bool isLastAchieved,
            bool isNextToAchieve
        ) {
            // Rejects flag combinations that cannot occur together: a milestone that is next to
            // achieve must be unachieved and not the last achieved, and the last achieved one must
            // be achieved. The user-state builder's flag formulas always satisfy these rules.
            if (dto == null) throw new ArgumentNullException(nameof(dto));
            if (isNextToAchieve && (isAchieved || isLastAchieved)) throw new ArgumentException(nameof(isNextToAchieve));
            if (isLastAchieved && !isAchieved) throw new ArgumentException(nameof(isLastAchieved));

            // A null dto.rewards array makes the rewards builder throw ArgumentException.
            var rewards = _rewardsModelBuilder.Build(dto.rewards);

            return new ShinyChallengeMilestoneModel(
                dto.points, 
                dto.assetId.ToString(), 
                rewards,
                id,
                isAchieved, 
                isLastAchieved, 
                isNextToAchieve
            );
        }
    }
}
