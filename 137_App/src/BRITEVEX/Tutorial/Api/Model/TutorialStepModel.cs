// The tutorial feature's step model (130's models builder makes it from a step of the tutorial service): its position
// in the tutorial, its typed data and its rewards.
namespace BRITEVEX.Tutorial.Api.Model
{
    public class TutorialStepModel
    {
        /// <summary>No step; compared by reference.</summary>
        public static readonly TutorialStepModel Empty = new TutorialStepModel(0, StepDataModel.Empty, new RewardModel[0]);

        public readonly int Position;
        public readonly StepDataModel StepData;
        public readonly RewardModel[] Rewards;

        /// <summary>Whether this is the Empty step (041's mascot tutorial storage asks).</summary>
        public bool IsEmpty => ReferenceEquals(this, Empty);

        public TutorialStepModel(int position, StepDataModel stepData, RewardModel[] rewards)
        {
            Position = position;
            StepData = stepData;
            Rewards = rewards;
        }
    }
}
