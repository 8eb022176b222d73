/*
 * Async calls for the tutorial list, steps, skipping, state and proceeding, all keyed by tutorial
 * type and returning raw DTOs.
 */
using System.Threading.Tasks;
using BRITEVEX.Tutorial.Api.Dto;

namespace BRITEVEX.Tutorial.Api
{
	public interface ITutorialApi
	{
		Task<TutorialsDto> GetTutorials();
		Task<TutorialStepDto[]> GetSteps(string tutorialType);
		Task<TutorialStepDto> GetStep(string tutorialType);
		Task<object> Skip(string tutorialType);
		Task<TutorialsStateDto> GetTutorialsState(string[] types);
		Task<TutorialProceedDto> Proceed(string tutorialType);
	}
}
