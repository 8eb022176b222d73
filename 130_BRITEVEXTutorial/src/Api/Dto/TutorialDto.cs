/*
 * Server shape of one tutorial: its type name and current step.
 */
using SF.Common.Dto;

namespace BRITEVEX.Tutorial.Api.Dto
{
	public class TutorialDto : IDto
	{
		public string type;
		public TutorialStepDto currentStep;
	}
}
