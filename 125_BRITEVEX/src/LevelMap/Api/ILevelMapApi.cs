/*
 * Lists the asynchronous level map calls, each returning a DTO task: claim, fetch the map, fetch
 * one milestone by level, collect a reward by id, and get user progress.
 */
using System.Threading.Tasks;
using BRITEVEX.LevelMap.Api.Dto;

namespace BRITEVEX.LevelMap.Api
{
    public interface ILevelMapApi
    {
        Task<LevelMapClaimDto> Claim();
        Task<LevelMapDto> GetMap();
        Task<LevelMapMilestoneWithRewardDto> GetMilestone(int level);
        Task<LevelMapCollectedRewardDto> CollectReward(string rewardId);
        Task<LevelMapUserProgressDto> GetUserProgress();
    }
}
