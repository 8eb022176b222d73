/*
 * Reward id, status and type, plus an optional bundle that is null when the reward has none.
 */
namespace Melretix.Missions.Models.Rewards
{
    public class RewardInfo
    {
        public string Id { get; set; }

        public string Status { get; set; }

        public string Type { get; set; }

        public RewardBundle Bundle { get; set; }
    }
}
