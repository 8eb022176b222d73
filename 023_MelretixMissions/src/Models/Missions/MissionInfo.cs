/*
 * A full mission: ids flattened from the DTO, flow type, choices, lifespan, reward and milestones.
 * After DtoMapper, Choices and Milestones are empty rather than null, while Lifespan and Reward
 * are null when absent.
 */
using Melretix.Missions.Models.Common;
using Melretix.Missions.Models.Milestones;
using Melretix.Missions.Models.Rewards;

namespace Melretix.Missions.Models.Missions
{
    public class MissionInfo
    {
        public string Id { get; set; }

        public string Feature { get; set; }

        public string Name { get; set; }

        public string ConfigurationId { get; set; }

        public string Status { get; set; }

        public string FlowType { get; set; }

        public Choice[] Choices { get; set; }

        public Lifespan Lifespan { get; set; }

        public RewardInfo Reward { get; set; }

        public MilestoneInfo[] Milestones { get; set; }
    }
}
