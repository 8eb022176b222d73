/*
 * Milestone data: ids, tasks, reward thresholds and an overall reward, which DtoMapper maps into
 * MilestoneInfo.
 */
using Melretix.Missions.Dtos.Rewards;

namespace Melretix.Missions.Dtos.Milestones
{
    public class MilestoneDto
    {
        public string type;
        public string status;
        public MilestoneIdDto ids;
        public TaskInfoDto[] tasks;
        public MilestoneThresholdDto[] thresholds;
        public RewardDto reward;
    }
}
