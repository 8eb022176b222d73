/*
 * One tutorial step: its position, typed step data and rewards.
 */
using SF.Common.Dto;
using BRITEVEX.Tutorial.Api.Dto.StepData;

namespace BRITEVEX.Tutorial.Api.Dto
{
	public class TutorialStepDto : IDto
	{
		public int position;
		public StepDataDto stepData;
		public TutorialRewardDto[] rewards;
	}
}
