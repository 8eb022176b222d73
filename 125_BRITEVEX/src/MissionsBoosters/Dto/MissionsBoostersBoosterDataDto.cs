/*
 * Wraps a booster's rule; it is read only for active boosters.
 */
using SF.Common.Dto;

namespace BRITEVEX.MissionsBoosters.Dto
{
    public class MissionsBoostersBoosterDataDto : IDto
    {
        public MissionsBoostersBoosterRuleDto rule;
    }
}
