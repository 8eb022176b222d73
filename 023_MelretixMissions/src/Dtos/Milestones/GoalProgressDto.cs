/*
 * A single numeric progress value held as a double.
 */
namespace Melretix.Missions.Dtos.Milestones
{
    public class GoalProgressDto
    {
        public double value;
    }
}
