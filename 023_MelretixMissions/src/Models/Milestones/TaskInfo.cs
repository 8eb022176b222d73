/*
 * One task's rule, task and lane ids, its status, its untyped State, and its Goal, which is null
 * when no goal was given.
 */
namespace Melretix.Missions.Models.Milestones
{
    public class TaskInfo
    {
        public string RuleId { get; set; }

        public string TaskId { get; set; }

        public string LaneId { get; set; }

        public string Status { get; set; }

        public object State { get; set; }

        public Goal Goal { get; set; }
    }
}
