/*
 * Rule-engine progress push for boosters; userState and goal are JSON strings, and packageId picks
 * out booster messages.
 */
using SF.Common.Dto;

namespace BRITEVEX.MissionsBoosters.Dto.GoalDetails.RuleEngine
{
    public class MissionsBoostersProgressMessageDto : IDto
    {
        public string packageId;
        public string userState;
        public string laneId;
        public string goal;
        public long ruleEngineNotificationTs;
    }
}
