/*
 * A goal as property-name and value pairs; Values is empty when the DTO had none.
 */
namespace Melretix.Missions.Models.Milestones
{
    public class Goal
    {
        public GoalValue[] Values { get; set; }
    }
}
