/*
 * Current tasks of a milestone; the array is empty when the DTO had none.
 */
namespace Melretix.Missions.Models.Milestones
{
    public class MilestoneProgress
    {
        public TaskInfo[] Tasks { get; set; }
    }
}
