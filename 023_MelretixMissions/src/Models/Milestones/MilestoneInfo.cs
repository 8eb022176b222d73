/*
 * A milestone with flattened ids, its tasks, thresholds that each carry a reward, and an overall
 * reward. Tasks and Thresholds are empty rather than null after mapping.
 */
using Melretix.Missions.Models.Rewards;

namespace Melretix.Missions.Models.Milestones
{
    public class MilestoneInfo
    {
        public string Id { get; set; }

        public string Type { get; set; }

        public string Status { get; set; }

        public string ConfigurationId { get; set; }

        public TaskInfo[] Tasks { get; set; }

        public ThresholdInfo[] Thresholds { get; set; }

        public RewardInfo Reward { get; set; }
    }
}
