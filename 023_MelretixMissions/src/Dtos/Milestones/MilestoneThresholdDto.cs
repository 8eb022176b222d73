/*
 * A numeric threshold paired with the reward attached to it.
 */
using Melretix.Missions.Dtos.Rewards;

namespace Melretix.Missions.Dtos.Milestones
{
    public class MilestoneThresholdDto
    {
        public double value;
        public RewardDto reward;
    }
}
