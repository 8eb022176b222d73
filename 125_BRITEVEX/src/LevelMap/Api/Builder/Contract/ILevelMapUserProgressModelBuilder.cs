/*
 * Maps a user progress DTO to a LevelMapUserProgressModel through one Build method.
 */
using BRITEVEX.LevelMap.Api.Dto;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.Repository;

namespace BRITEVEX.LevelMap.Api.Builder.Contract
{
    public interface ILevelMapUserProgressModelBuilder
    {
        LevelMapUserProgressModel Build(LevelMapUserProgressDto userProgressDto);
    }
}
