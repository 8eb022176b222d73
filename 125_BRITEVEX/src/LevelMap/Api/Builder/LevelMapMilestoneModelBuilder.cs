/*
 * Builds milestone models from DTOs in two forms. The plain form copies level, status, reward id
 * and reward type. The form with rewards also turns each reward DTO into a model through the
 * injected reward builder. Both overloads validate the DTO before reading any field.
 */
using System.Linq;
using BRITEVEX.LevelMap.Api.Builder.Contract;
using BRITEVEX.LevelMap.Api.Dto;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.Api.Validator;

namespace BRITEVEX.LevelMap.Api.Builder
{
    public class LevelMapMilestoneModelBuilder : ILevelMapMilestoneModelBuilder
    {
        private readonly ILevelMapRewardModelBuilder _rewardModelBuilder;

        public LevelMapMilestoneModelBuilder(ILevelMapRewardModelBuilder rewardModelBuilder)
        {
            _rewardModelBuilder = rewardModelBuilder;
        }

        public LevelMapLevelMilestoneModel Build(LevelMapMilestoneDto milestoneDto)
        {
            LevelMapMilestoneDtoValidator.Validate(milestoneDto);

            return new LevelMapLevelMilestoneModel(
                milestoneDto.level,
                milestoneDto.status,
                milestoneDto.rewardId,
                milestoneDto.rewardType);
        }

        /// <summary>
        /// C# picks the overload from the compile-time type. A LevelMapMilestoneWithRewardDto held
        /// in a LevelMapMilestoneDto variable therefore goes to the first overload, and its rewards
        /// are dropped.
        /// </summary>
        public LevelMapLevelMilestoneWithRewardModel Build(LevelMapMilestoneWithRewardDto milestoneDto)
        {
            LevelMapMilestoneDtoValidator.Validate(milestoneDto);

            // Each reward is checked by the reward validator before it is converted, and ToArray
            // builds all of them within this call.
            var levelMapRewardModels = LevelMapRewardDtoValidator
                .ValidateEachReward(milestoneDto.rewards)
                .Select(_rewardModelBuilder.Build)
                .ToArray();

            return new LevelMapLevelMilestoneWithRewardModel(
                milestoneDto.level,
                milestoneDto.status,
                milestoneDto.rewardId,
                milestoneDto.rewardType,
                levelMapRewardModels);
        }
    }
}
