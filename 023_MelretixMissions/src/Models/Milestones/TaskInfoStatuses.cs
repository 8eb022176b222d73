/*
 * Lists task status codes as string constants whose values each start with TASK_.
 */
namespace Melretix.Missions.Models.Milestones
{
    public static class TaskInfoStatuses
    {
        public const string NotActive = "TASK_NOT_ACTIVE";
        public const string InProgress = "TASK_IN_PROGRESS";
        public const string Achieved = "TASK_ACHIEVED";
        public const string Skipped = "TASK_SKIPPED";
    }
}
