/*
 * Maps a collected reward DTO to a LevelMapCollectedRewardModel through a single Build method.
 */
using BRITEVEX.LevelMap.Api.Dto;
using BRITEVEX.LevelMap.Api.Model;

namespace BRITEVEX.LevelMap.Api.Builder.Contract
{
    public interface ILevelMapCollectedRewardModelBuilder
    {
        LevelMapCollectedRewardModel Build(LevelMapCollectedRewardDto collectedRewardDto);
    }
}
