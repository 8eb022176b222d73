/*
 * A booster's rule: its lane id plus the parsed goal and state.
 */
using SF.Common.Dto;
using BRITEVEX.MissionsBoosters.Dto.GoalDetails;

namespace BRITEVEX.MissionsBoosters.Dto
{
    public class MissionsBoostersBoosterRuleDto : IDto
    {
        public string laneId;
        public MissionsBoostersGoalDto goal;
        public MissionsBoostersStateDto state;
    }
}
