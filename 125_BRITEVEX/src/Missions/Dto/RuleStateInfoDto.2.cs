/*
 * Rule state parsed from JSON, holding a list of named numeric entries.
 */
using SF.Common.Dto;

namespace BRITEVEX.Missions.Dto
{
    public class RuleStateInfoDto : IDto
    {
        public RuleGoalInfoDto[] entries;
    }
}
