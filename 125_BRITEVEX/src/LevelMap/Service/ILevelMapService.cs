/*
 * Mirrors ILevelMapApi's five calls but returns models instead of DTOs, with Claim reduced to a
 * bool, and adds events for progress updates and achieved milestones.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.LevelMap.Api.Model;

namespace BRITEVEX.LevelMap.Service
{
    public interface ILevelMapService
    {
        Task<bool> Claim();
        Task<LevelMapModel> GetMap();
        Task<LevelMapLevelMilestoneWithRewardModel> GetMilestone(int level);
        Task<LevelMapCollectedRewardModel> CollectReward(string rewardId);
        Task<LevelMapUserProgressModel> GetUserProgress();
        event Action<LevelMapUserProgressModel> ProgressUpdatedEvent;
        event Action<LevelMapMilestoneAchievedModel> MilestoneAchievedEvent;
    }
}
