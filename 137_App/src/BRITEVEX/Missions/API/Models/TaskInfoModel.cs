using Melretix.Missions.Models.Milestones;

namespace BRITEVEX.Missions.API.Models
{
    /// <summary>
    /// One task of a mission milestone: its rule and lane, status and state as the missions service gives them, its
    /// goal and the goal's values read out (value, threshold, line, row, spins, asset key), and its rule's progress.
    /// </summary>
    public class TaskInfoModel
    {
        public string TaskId { get; set; }

        public string RuleId { get; set; }

        public string LaneId { get; set; }

        public string Status { get; set; }

        public object State { get; set; }

        public Goal Goal { get; set; }

        public RuleProgressModel ProgressModel { get; set; }

        public double GoalValue { get; set; }

        public double Threshold { get; set; }

        public double Line { get; set; }

        public double Row { get; set; }

        public double Spins { get; set; }

        public string AssetKey { get; set; }

        /// <summary>No task (125/Saga's panel, for a reward whose task the mission does not hold).</summary>
        public static readonly TaskInfoModel Empty = new TaskInfoModel();
    }
}
