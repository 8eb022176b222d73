/*
 * A booster goal parsed from JSON: the target value plus a free-form conditions map.
 */
using System.Collections.Generic;
using SF.Common.Dto;

namespace BRITEVEX.MissionsBoosters.Dto.GoalDetails
{
    public class MissionsBoostersGoalDto : IDto
    {
        public double target;
        public Dictionary<string, object> conditions;
    }
}
