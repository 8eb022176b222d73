/*
 * Maps a milestone-achieved DTO to its model and returns the shared Empty model, instead of
 * throwing, when the DTO is null.
 */
using BRITEVEX.LevelMap.Api.Builder.Contract;
using BRITEVEX.LevelMap.Api.Dto;
using BRITEVEX.LevelMap.Api.Model;

namespace BRITEVEX.LevelMap.Api.Builder
{
    public class LevelMapMilestoneAchievedModelBuilder : ILevelMapMilestoneAchievedModelBuilder
    {
        public LevelMapMilestoneAchievedModel Build(LevelMapMilestoneAchievedDto dto)
        {
            if (dto == null)
            {
                // Every null input gets this same Empty instance.
                return LevelMapMilestoneAchievedModel.Empty;
            }

            return new LevelMapMilestoneAchievedModel(dto.milestoneLevel);
        }
    }
}
