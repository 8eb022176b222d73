/*
 * Validation overloads that each return a bool for one DTO kind. One overload takes a whole array
 * of booster DTOs.
 */
using BRITEVEX.MissionsBoosters.Dto;
using BRITEVEX.MissionsBoosters.Dto.GoalDetails.RuleEngine;

namespace BRITEVEX.MissionsBoosters.Validator
{
	public interface IMissionsBoostersDataValidator
	{
		bool Validate(MissionsBoostersMessagingDto dto);

		bool Validate(MissionsBoostersProgressMessageDto dto);

		bool Validate(MissionsBoostersBoosterDto[] dtos);

		bool Validate(MissionsBoostersBoosterDataDto dtos);
	}
}
