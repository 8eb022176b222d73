/*
 * Turns the whole map DTO into a LevelMapModel through one Build method.
 */
using BRITEVEX.LevelMap.Api.Dto;
using BRITEVEX.LevelMap.Api.Model;

namespace BRITEVEX.LevelMap.Api.Builder.Contract
{
    public interface ILevelMapModelBuilder
    {
        LevelMapModel Build(LevelMapDto mapDto);
    }
}
