/*
 * Progress message payload whose goal and userState hold JSON text, filtered by packageId.
 */
namespace BRITEVEX.TimeChallenges.Dto
{
    public class TimeChallengesProgressMessageDto : TimeChallengeInfoDtoBase
    {
        public string ruleId;
        public string userState;
        public string goal;
        public string packageId;
        public long ruleEngineNotificationTs;
    }
}
