/*
 * A goal held as a list of property-name and value pairs.
 */
namespace Melretix.Missions.Dtos.Milestones
{
    public class GoalDto
    {
        public GoalValueDto[] values;
    }
}
