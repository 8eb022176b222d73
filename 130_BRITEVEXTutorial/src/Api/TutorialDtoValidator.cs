/*
 * Static checks for the tutorial DTOs. Each overload uses short-circuit &&, so it returns false at
 * the first rule that fails. Most overloads only reject null, while the step overload also
 * requires a position that passes CheckIntNotLess against 0.
 */
using BRITEVEX.Tutorial.Api.Dto;
using BRITEVEX.Tutorial.Api.Dto.StepData;
using static SF.Common.Validation.ValidationRules;

namespace BRITEVEX.Tutorial.Api
{
	public static class TutorialDtoValidator
	{
		public static bool IsValid(TutorialsDto dto)
		{
			return 
				CheckNotNull(dto) && 
				CheckNotNull(dto.available);
		}
		
		public static bool IsValid(TutorialStepDto[] dtos)
		{
			return 
				CheckNotNull(dtos);
		}
		
		public static bool IsValid(TutorialStepDto dto)
		{
			return 
				CheckNotNull(dto) &&
				CheckIntNotLess(dto.position, 0);
		}
		
		public static bool IsValid(TutorialRewardDto[] dtos)
		{
			return 
				CheckNotNull(dtos);
		}
		
		public static bool IsValid(TutorialRewardDto dto)
		{
			return 
				CheckNotNull(dto);
		}
		
		public static bool IsValid(StepDataDto stepDataDto)
		{
			return
				CheckNotNull(stepDataDto);
		}
		
		public static bool IsValid(TutorialProceedDto proceedDto)
		{
			return 
				CheckNotNull(proceedDto);
		}

		/// <summary>
		/// Chains into the step overload, so a tutorial with a null or badly positioned current
		/// step is invalid even when its type is set.
		/// </summary>
		public static bool IsValid(TutorialDto tutorialDto)
		{
			return
				CheckNotNull(tutorialDto) &&
				CheckStringNotEmpty(tutorialDto.type) &&
				IsValid(tutorialDto.currentStep);
		}

		public static bool IsValid(TutorialsStateDto stateDto)
		{
			return
				CheckNotNull(stateDto) &&
				CheckNotNull(stateDto.tutorials);
		}
	}
}
