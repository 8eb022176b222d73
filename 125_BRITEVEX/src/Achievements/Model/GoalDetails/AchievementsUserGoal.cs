/*
 * Parsed goal JSON, holding the target and named conditions with untyped values.
 */
using System.Collections.Generic;
using SF.Common.Dto;

namespace BRITEVEX.Achievements.Model.GoalDetails
{
    public class AchievementsUserGoal : IDto
    {
        public double target;
        public Dictionary<string, object> conditions;
    }    
}
