/*
 * A numeric threshold and its reward, which is null when the DTO had none.
 */
using Melretix.Missions.Models.Rewards;

namespace Melretix.Missions.Models.Milestones
{
    public class ThresholdInfo
    {
        public double Value { get; set; }

        public RewardInfo Reward { get; set; }
    }
}
