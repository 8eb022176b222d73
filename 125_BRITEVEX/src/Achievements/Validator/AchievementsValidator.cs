/*
 * Boolean checks for the achievements and progress DTOs. Each method is one short-circuiting &&
 * chain of ValidationRules calls, so a null object is rejected before any of its fields is read,
 * and the first failing rule ends the check.
 */
using System.Linq;
using SF.Common.Validation;
using BRITEVEX.Achievements.Model;
using BRITEVEX.Achievements.Model.GoalDetails;
using BRITEVEX.Achievements.Model.GoalDetails.RuleEngine;

namespace BRITEVEX.Achievements.Validator
{
	public class AchievementsValidator : IAchievementsValidator
	{
		/// <summary>
		/// The list must be non-empty first, because All over an empty list would return true.
		/// After that, every entry must be non-null and have a non-empty guid and status.
		/// </summary>
		public bool ValidateAchievement(AchievementsInfoDto dto)
		{
			return ValidationRules.CheckNotNull(dto) && ValidationRules.CheckArrayNotEmpty(dto.goalInfoList) && dto.goalInfoList.All(goalDetailsDto =>
				ValidationRules.CheckNotNull(goalDetailsDto) && ValidationRules.CheckStringNotEmpty(goalDetailsDto.guid) && ValidationRules.CheckStringNotEmpty(goalDetailsDto.status));
		}

		/// <summary>
		/// The target must be at least 1, so a target of 0 fails, while a progress of 0 is accepted
		/// by ValidateUserState.
		/// </summary>
		public bool ValidateUserGoal(AchievementsUserGoal goalDto)
		{
			return ValidationRules.CheckNotNull(goalDto)
				&& ValidationRules.CheckDoubleNotLess(goalDto.target, 1);
		}

		public bool ValidateUserState(AchievementsUserState stateDto)
		{
			return ValidationRules.CheckNotNull(stateDto)
				&& ValidationRules.CheckDoubleNotLess(stateDto.progress, 0);
		}

		public bool Validate(AchievementsProgressMessageDto dto)
		{
			return ValidationRules.CheckNotNull(dto)
				&& ValidationRules.CheckStringNotEmpty(dto.goal)
				&& ValidationRules.CheckStringNotEmpty(dto.userState)
				&& ValidationRules.CheckStringNotEmpty(dto.laneId)
				&& ValidationRules.CheckLongNotLess(dto.ruleEngineNotificationTs, 0);
		}
	}
}
