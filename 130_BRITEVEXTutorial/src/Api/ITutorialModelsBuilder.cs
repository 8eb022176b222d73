/*
 * Converts each tutorial DTO shape into its model counterpart, with one Build overload per
 * response type.
 */
using BRITEVEX.Tutorial.Api.Dto;
using BRITEVEX.Tutorial.Api.Model;

namespace BRITEVEX.Tutorial.Api
{
	public interface ITutorialModelsBuilder
	{
		TutorialsModel Build(TutorialsDto dto);
		TutorialStepModel[] Build(TutorialStepDto[] result);
		TutorialStepModel Build(TutorialStepDto result);
		TutorialProceedModel Build(TutorialProceedDto result);
		TutorialsStateModel Build(TutorialsStateDto tutorials);
	}
}
