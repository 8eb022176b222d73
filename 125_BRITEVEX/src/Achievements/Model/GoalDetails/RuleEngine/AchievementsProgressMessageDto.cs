/*
 * Rule-engine message payload; goal and userState are JSON strings, and the service filters on
 * packageId's prefix.
 */
using BRITEVEX.ChallengeRules.API;

namespace BRITEVEX.Achievements.Model.GoalDetails.RuleEngine
{
    public class AchievementsProgressMessageDto
    {
        public string packageId;
        public string userState;
        public string goal;
        public string laneId;
        public long ruleEngineNotificationTs;
    }
}
