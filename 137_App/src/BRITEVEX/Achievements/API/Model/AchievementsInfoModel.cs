using System.Collections.Generic;
using BRITEVEX.ChallengeRules.API;

namespace BRITEVEX.Achievements.API.Model
{
    /// <summary>
    /// An achievement and the progress of its goal (UniqueId is the goal's guid). The rule engine's progress messages
    /// move it, each only when it is newer than the last one applied. Empty is the one instance of no achievement.
    /// </summary>
    public class AchievementsInfoModel : ChallengeRulesModel
    {
        public static readonly AchievementsInfoModel Empty =
            new AchievementsInfoModel(string.Empty, string.Empty, 0, 0, 0, new Dictionary<string, double>());

        private long _lastUpdateTimestamp;

        public AchievementsInfoModel(string id, string uniqueId, double progress, int eventsCount, double target,
            Dictionary<string, double> conditions) : base(uniqueId, progress, eventsCount, target, new string[0], conditions)
        {
            Id = id;
        }

        public string Id { get; }

        public void UpdateProgress(ChallengeRulesModel model, long timestamp)
        {
            if (timestamp <= _lastUpdateTimestamp)
            {
                return;
            }
            _lastUpdateTimestamp = timestamp;
            UpdateProgress(model);
        }
    }
}
