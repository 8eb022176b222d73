/*
 * Holds milestone type codes as string constants; unlike milestone statuses, these values carry no
 * prefix.
 */
namespace Melretix.Missions.Models.Milestones
{
    public static class MilestoneTypes
    {
        public const string Multiple = "MULTIPLE";
        public const string ProgressBar = "PROGRESS_BAR";
        public const string Empty = "EMPTY";
        public const string Simple = "SIMPLE";
    }
}
