/*
 * Immutable list of tutorial states; IsValid is false only for the shared Empty instance, compared
 * by reference.
 */
namespace BRITEVEX.Tutorial.Api.Model
{
	public class TutorialsStateModel
	{
		public static readonly TutorialsStateModel Empty = new TutorialsStateModel(new TutorialModel[0]);
		public readonly TutorialModel[] Tutorials;

		public TutorialsStateModel(TutorialModel[] tutorials)
		{
			Tutorials = tutorials;
		}

		public bool IsValid => this != Empty;
	}
}
