/*
 * Proceed response: the updated tutorial and the step's reward results.
 */
using SF.Common.Dto;

namespace BRITEVEX.Tutorial.Api.Dto
{
	public class TutorialProceedDto : IDto
	{
		public TutorialDto tutorial;
		public TutorialRewardDto[] stepRewardResults;
	}
}
