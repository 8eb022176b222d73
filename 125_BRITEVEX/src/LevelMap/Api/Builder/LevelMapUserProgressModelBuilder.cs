/*
 * Validates a user-progress DTO, then copies its next reward type, next milestone level and bar
 * progress into a new model.
 */
using BRITEVEX.LevelMap.Api.Builder.Contract;
using BRITEVEX.LevelMap.Api.Dto;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.Api.Validator;

namespace BRITEVEX.LevelMap.Api.Builder
{
    public class LevelMapUserProgressModelBuilder : ILevelMapUserProgressModelBuilder
    {
        public LevelMapUserProgressModel Build(LevelMapUserProgressDto userProgressDto)
        {
            // Runs before any field of the DTO is read.
            LevelMapUserProgressDtoValidator.Validate(userProgressDto);

            return new LevelMapUserProgressModel(userProgressDto.nextRewardType, userProgressDto.nextMilestoneLevel,
                userProgressDto.barProgress);
        }
    }
}
