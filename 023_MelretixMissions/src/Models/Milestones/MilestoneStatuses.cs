/*
 * Defines the fixed status codes a milestone can carry, each a string constant prefixed with
 * MILESTONE_.
 */
namespace Melretix.Missions.Models.Milestones
{
    public static class MilestoneStatuses
    {
        public const string Preview = "MILESTONE_PREVIEW";
        public const string Active = "MILESTONE_ACTIVE";
        public const string Completed = "MILESTONE_COMPLETED";
        public const string Rewarded = "MILESTONE_REWARDED";
    }
}
