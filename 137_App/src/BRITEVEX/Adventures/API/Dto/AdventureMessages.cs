// Written from the program's callers (125/Adventures): the server's pushes on a mission's step ("RuleEngine.GoalProgressed",
// "RuleEngine.GoalAchieved", "missions.StepCompleted", "missions.PowerUpReward") and the models built from them.
namespace BRITEVEX.Adventures.API.Dto
{
    public class AdventureProgressMessage
    {
        public long ruleId;
        public bool goalAchieved;
        public AdventureGoalUserStateDto userState;
        public AdventureGoalDto goal;
    }

    public class AdventureGoalUserStateDto
    {
        public double progress;
    }

    public class AdventureGoalDto
    {
        public double target;
        public long machineId;
    }

    public class AdventureStepCompleteMessage
    {
        public long stepId;
        public AdventuresStepType type;
    }

    /// <summary>
    /// Has no fields, so it carries no data beyond its type.
    /// </summary>
    public class AdventurePowerUpRewardMessage
    {
    }

    public class AdventureCompletedStepModel
    {
        /// <summary>
        /// A shared instance with StepId 0 and type Unknown that stands for no completed step.
        /// </summary>
        public static readonly AdventureCompletedStepModel Empty = new AdventureCompletedStepModel(0, AdventuresStepType.Unknown);

        /// <summary>
        /// Both fields are readonly and set only in the constructor, so a model cannot change once
        /// it is built.
        /// </summary>
        public readonly long StepId;
        public readonly AdventuresStepType Type;

        public AdventureCompletedStepModel(long stepId, AdventuresStepType type)
        {
            StepId = stepId;
            Type = type;
        }
    }

    public class AdventureStepProgressModel
    {
        /// <summary>
        /// Every value is zero or false, so Progress divided by Target on it gives NaN rather than
        /// an exception.
        /// </summary>
        public static readonly AdventureStepProgressModel Empty = new AdventureStepProgressModel(0, false, 0, 0, 0);

        public readonly long RuleId;
        public readonly bool GoalAchieved;
        public readonly double Progress;
        public readonly double Target;
        public readonly long MachineId;

        /// <summary>
        /// Progress and target are both doubles and sit next to each other, so swapping them at a
        /// call site still compiles and silently inverts the values.
        /// </summary>
        public AdventureStepProgressModel(long ruleId, bool goalAchieved, double progress, double target, long machineId)
        {
            RuleId = ruleId;
            GoalAchieved = goalAchieved;
            Progress = progress;
            Target = target;
            MachineId = machineId;
        }
    }
}
