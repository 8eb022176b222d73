/*
 * Holds the two reward type codes as string constants.
 */
namespace Melretix.Missions.Models.Rewards
{
    public static class RewardTypes
    {
        public const string Immediate = "IMMEDIATE";
        public const string Bonus = "BONUS";
    }
}
