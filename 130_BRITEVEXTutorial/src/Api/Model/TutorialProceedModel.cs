/*
 * Immutable proceed outcome holding the updated tutorial and its rewards; Empty holds
 * TutorialModel.Empty and a zero-length reward array.
 */
namespace BRITEVEX.Tutorial.Api.Model
{
	public class TutorialProceedModel
	{
		public static readonly TutorialProceedModel Empty = new TutorialProceedModel(TutorialModel.Empty, new RewardModel[0]);
		public readonly TutorialModel Tutorial;
		public readonly RewardModel[] Rewards;

		public TutorialProceedModel(TutorialModel tutorial, RewardModel[] rewards)
		{
			Tutorial = tutorial;
			Rewards = rewards;
		}
	}
}
