/*
 * Tutorial service contract: load tutorials, read steps or the active step, skip, proceed for
 * rewards, and check availability synchronously.
 */
using System.Threading.Tasks;
using BRITEVEX.Tutorial.Api.Model;

namespace BRITEVEX.Tutorial.Service
{
	public interface ITutorialService
	{
		Task RetrieveTutorials();

		Task<TutorialStepModel[]> GetSteps(string tutorialType);
		Task<TutorialStepModel> GetActiveStep(string tutorialType);
		Task Skip(string tutorialType);

		Task<RewardModel[]> Proceed(string tutorialType);

		bool HasAvailable(string tutorialType);
	}
}
