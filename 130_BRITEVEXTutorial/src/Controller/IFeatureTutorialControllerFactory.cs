/*
 * Returns the feature tutorial controller for a given tutorial type name.
 */
namespace BRITEVEX.Tutorial.Controller
{
	public interface IFeatureTutorialControllerFactory
	{
		FeatureTutorialControllerBase GetTutorialController(string type);
	}
}
