/*
 * One named numeric entry of a rule's state, such as value or spins.
 */
using SF.Common.Dto;

namespace BRITEVEX.Missions.Dto
{
    public class RuleGoalInfoDto : IDto
    {
        public string propertyName;
        public double value;
    }
}
