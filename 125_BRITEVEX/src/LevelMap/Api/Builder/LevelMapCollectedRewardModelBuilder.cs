/*
 * Converts a collected-reward DTO into its model. The DTO is validated first, then each entry in
 * rewards goes through the injected reward model builder. The built rewards keep the DTO's order
 * and are stored next to the reward id.
 */
using System.Linq;
using BRITEVEX.LevelMap.Api.Builder.Contract;
using BRITEVEX.LevelMap.Api.Dto;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.Api.Validator;

namespace BRITEVEX.LevelMap.Api.Builder
{
    public class LevelMapCollectedRewardModelBuilder : ILevelMapCollectedRewardModelBuilder
    {
        private readonly ILevelMapRewardModelBuilder _rewardModelBuilder;

        public LevelMapCollectedRewardModelBuilder(ILevelMapRewardModelBuilder rewardModelBuilder)
        {
            _rewardModelBuilder = rewardModelBuilder;
        }

        public LevelMapCollectedRewardModel Build(LevelMapCollectedRewardDto collectedRewardDto)
        {
            // Runs before rewards is read or enumerated.
            LevelMapCollectedRewardDtoValidator.Validate(collectedRewardDto);

            // ToArray builds every reward inside this call, so any exception from the reward
            // builder comes out of Build itself and not later.
            var levelMapRewardModels = collectedRewardDto.rewards.Select(_rewardModelBuilder.Build).ToArray();

            return new LevelMapCollectedRewardModel(
                collectedRewardDto.rewardId,
                levelMapRewardModels);
        }
    }
}
