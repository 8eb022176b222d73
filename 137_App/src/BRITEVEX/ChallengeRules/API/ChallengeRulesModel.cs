using System;
using System.Collections.Generic;

namespace BRITEVEX.ChallengeRules.API
{
    /// <summary>
    /// A challenge whose rules text is asked for: its progress towards the target, the asset packs holding its
    /// description templates, and the values of its conditions by name (what a template's "[name]" marker shows).
    /// The progress moves as the rule engine reports it (UpdateProgress), which ProgressUpdated tells.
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

        public event Action ProgressUpdated = () => { };

        public string UniqueId { get; }

        public double Progress { get; private set; }

        public int EventsCount { get; private set; }

        public double Target { get; private set; }

        public string[] AssetKeys { get; }

        public Dictionary<string, double> Conditions { get; private set; }

        /// <summary>Takes the progress, events count, target and conditions of the other model.</summary>
        public void UpdateProgress(ChallengeRulesModel model)
        {
            Progress = model.Progress;
            EventsCount = model.EventsCount;
            Target = model.Target;
            Conditions = model.Conditions;
            ProgressUpdated();
        }
    }
}
