/*
 * One task's ids, status, goal and untyped state, which DtoMapper copies into TaskInfo.
 */
namespace Melretix.Missions.Dtos.Milestones
{
    public class TaskInfoDto
    {
        public string ruleId;
        public string taskId;
        public string laneId;
        public string status;
        public GoalDto goal;
        public object state;
    }
}
