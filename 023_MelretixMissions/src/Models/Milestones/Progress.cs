/*
 * A single numeric progress value held as a double.
 */
namespace Melretix.Missions.Models.Milestones
{
    public class Progress
    {
        public double Value { get; set; }
    }
}
