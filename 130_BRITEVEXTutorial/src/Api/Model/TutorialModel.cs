/*
 * Immutable pairing of a tutorial type with its step; Empty uses an empty type and
 * TutorialStepModel.Empty.
 */
namespace BRITEVEX.Tutorial.Api.Model
{
	public class TutorialModel
	{
		public static readonly TutorialModel Empty = new TutorialModel(string.Empty, TutorialStepModel.Empty);
		public readonly string Type;
		public readonly TutorialStepModel Step;

		public TutorialModel(string type, TutorialStepModel step)
		{
			Type = type;
			Step = step;
		}
	}
}
