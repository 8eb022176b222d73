/*
 * Defines mission status codes as string constants prefixed with MISSION_; being const, their
 * values are compiled into each referencing assembly.
 */
namespace Melretix.Missions.Models.Missions
{
    public static class MissionStatuses
    {
        public const string Preview = "MISSION_PREVIEW";
        public const string Active = "MISSION_ACTIVE";
        public const string Expired = "MISSION_EXPIRED";
        public const string Rewarded = "MISSION_REWARDED";
        public const string Completed = "MISSION_COMPLETED";
    }
}
