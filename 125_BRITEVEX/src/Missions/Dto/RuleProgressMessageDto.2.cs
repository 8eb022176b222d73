/*
 * Progress push for one rule; its userState carries JSON that BuildProgressUpdate reads as
 * RuleStateInfoDto.
 */
using SF.Common.Dto;

namespace BRITEVEX.Missions.Dto
{
    public class RuleProgressMessageDto : IDto
    {
        public string userState;
        public string goal;
        public string ruleId;
        public string laneId;
        public bool goalAchieved;
        public double ruleEngineNotificationTs;       
    }
}
