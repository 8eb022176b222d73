/*
 * Decides whether booster DTOs are complete enough to build models from. The checks nest from the
 * top down. A message needs a non-null boosters array in which every item passes. An item needs a
 * non-empty type, and its data is examined only when its status is Active. The data needs a rule
 * with a lane id, a goal with a target not less than 0, and a state with progress not less than 0.
 */
using System.Linq;
using SF.Common.Validation;
using BRITEVEX.MissionsBoosters.API.Model;
using BRITEVEX.MissionsBoosters.Dto;
using BRITEVEX.MissionsBoosters.Dto.GoalDetails;
using BRITEVEX.MissionsBoosters.Dto.GoalDetails.RuleEngine;

namespace BRITEVEX.MissionsBoosters.Validator
{
    public class MissionsBoostersDataValidator : IMissionsBoostersDataValidator
    {
        public bool Validate(MissionsBoostersProgressMessageDto dto)
        {
            // A progress push needs all four strings non-empty and a notification timestamp not
            // less than 0.
            return
                ValidationRules.CheckNotNull(dto) &&
                ValidationRules.CheckStringNotEmpty(dto.userState) && 
                ValidationRules.CheckStringNotEmpty(dto.goal) && 
                ValidationRules.CheckStringNotEmpty(dto.laneId) && 
                ValidationRules.CheckStringNotEmpty(dto.packageId) && 
                ValidationRules.CheckLongNotLess(dto.ruleEngineNotificationTs, 0);
        }

        public bool Validate(MissionsBoostersMessagingDto dto)
        {
            return
                ValidationRules.CheckNotNull(dto) &&
                Validate(dto.boosters);
        }

        public bool Validate(MissionsBoostersBoosterDto[] dtos)
        {
            // An empty array passes, since All is true when there are no elements; a null array
            // fails.
            return
                ValidationRules.CheckNotNull(dtos) &&
                dtos.All(Validate);
        }

        public bool Validate(MissionsBoostersBoosterDto dto)
        {
            // Boosters that are not active pass without data, which matches the builder reading
            // data only for Active ones.
            return 
                ValidationRules.CheckNotNull(dto) &&
                ValidationRules.CheckStringNotEmpty(dto.type) &&
                (dto.status != MissionsBoostersBoosterStatus.Active || Validate(dto.data));
        }

        public bool Validate(MissionsBoostersBoosterDataDto dto)
        {
            return
                ValidationRules.CheckNotNull(dto) &&
                Validate(dto.rule);
        }

        private bool Validate(MissionsBoostersBoosterRuleDto dto)
        {
            return
                ValidationRules.CheckNotNull(dto) &&
                ValidationRules.CheckStringNotEmpty(dto.laneId) &&
                Validate(dto.goal) &&
                Validate(dto.state);

        }

        private bool Validate(MissionsBoostersGoalDto goalDto)
        {
            return
                ValidationRules.CheckNotNull(goalDto) &&
                ValidationRules.CheckDoubleNotLess(goalDto.target, 0);
        }

        private bool Validate(MissionsBoostersStateDto stateDto)
        {
            return
                ValidationRules.CheckNotNull(stateDto) &&
                ValidationRules.CheckDoubleNotLess(stateDto.progress, 0);
        }
    }
}
