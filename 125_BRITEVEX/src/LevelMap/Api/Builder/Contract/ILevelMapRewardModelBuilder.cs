/*
 * Maps a single reward DTO to a LevelMapRewardModel through one Build method.
 */
using BRITEVEX.LevelMap.Api.Dto;
using BRITEVEX.LevelMap.Api.Model;

namespace BRITEVEX.LevelMap.Api.Builder.Contract
{
    public interface ILevelMapRewardModelBuilder
    {
        LevelMapRewardModel Build(LevelMapRewardDto rewardDto);
    }
}
