/*
 * Maps a milestone achieved DTO to a LevelMapMilestoneAchievedModel through one Build method.
 */
using BRITEVEX.LevelMap.Api.Dto;
using BRITEVEX.LevelMap.Api.Model;

namespace BRITEVEX.LevelMap.Api.Builder.Contract
{
    public interface ILevelMapMilestoneAchievedModelBuilder
    {
        LevelMapMilestoneAchievedModel Build(LevelMapMilestoneAchievedDto dto);
    }
}
