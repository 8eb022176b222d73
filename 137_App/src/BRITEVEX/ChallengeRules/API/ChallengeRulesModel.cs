using System.Collections.Generic;

namespace BRITEVEX.ChallengeRules.API
{
    /// <summary>
    /// A challenge whose rules text is asked for: its progress towards the target, the asset packs holding its
    /// description templates, and the values of its conditions by name (what a template's "[name]" marker shows).
    /// </summary>
    public class ChallengeRulesModel
    {
        public ChallengeRulesModel(string uniqueId, double progress, int eventsCount, double target, string[] assetKeys,
            Dictionary<string, double> conditions)
        {
            UniqueId = uniqueId;
            Progress = progress;
            EventsCount = eventsCount;
            Target = target;
            AssetKeys = assetKeys;
            Conditions = conditions;
        }

        public string UniqueId { get; }

        public double Progress { get; }

        public int EventsCount { get; }

        public double Target { get; }

        public string[] AssetKeys { get; }

        public Dictionary<string, double> Conditions { get; }
    }
}
