/*
 * Challenge-rules model built from a rule-engine progress message, adding the message's timestamp.
 */
using System.Collections.Generic;
using BRITEVEX.ChallengeRules.API;

namespace BRITEVEX.Achievements.Model.GoalDetails.RuleEngine
{
    public class AchievementsProgressMessageModel : ChallengeRulesModel
    {
        public readonly long MessageTimestamp;

        /// <summary>
        /// Each read creates a new instance with empty laneId, zero numbers and no conditions, so
        /// two reads are never the same reference.
        /// </summary>
        public static AchievementsProgressMessageModel Empty => new AchievementsProgressMessageModel(string.Empty, 0, 0, 0, 0, new Dictionary<string, double>());

        public AchievementsProgressMessageModel(string laneId, 
            long messageTimestamp,
            double progress, 
            int eventsCount, 
            double target, 
            Dictionary<string, double> conditions) : base(laneId, progress, eventsCount, target, new string[0], conditions)
        {
            // Holds ruleEngineNotificationTs as passed in by AchievementsBuilder.
            MessageTimestamp = messageTimestamp;
        }
    }
}
