/*
 * Holds reward status codes as string constants, unprefixed, unlike the mission and milestone
 * statuses.
 */
namespace Melretix.Missions.Models.Rewards
{
    public static class RewardStatuses
    {
        public const string Inactive = "INACTIVE";
        public const string Active = "ACTIVE";
        public const string Created = "CREATED";
        public const string Rewarded = "REWARDED";
    }
}
