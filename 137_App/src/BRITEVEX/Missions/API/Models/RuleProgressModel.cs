namespace BRITEVEX.Missions.API.Models
{
    /// <summary>
    /// The progress of a mission task's rule as the rule engine reports it: its value (CurrentProgress), the spins
    /// counted, and whether the goal is achieved. Empty is the one instance of no progress.
    /// </summary>
    public class RuleProgressModel
    {
        public static readonly RuleProgressModel Empty = new RuleProgressModel(string.Empty, 0, 0, false, string.Empty);

        public RuleProgressModel(string ruleId, double currentProgress, double spinsAmount, bool isComplete, string laneId)
        {
            RuleId = ruleId;
            CurrentProgress = currentProgress;
            SpinsAmount = spinsAmount;
            IsComplete = isComplete;
            LaneId = laneId;
        }

        public string RuleId { get; }

        public double CurrentProgress { get; }

        public double SpinsAmount { get; }

        public bool IsComplete { get; }

        public string LaneId { get; }
    }
}
