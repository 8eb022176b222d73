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

        /// <summary>The one model of no challenge (125/Dashes' machine icon shows it when no challenge is running).</summary>
        public static readonly ChallengeRulesModel NoData = new ChallengeRulesModel(string.Empty, 0, 0, 0, new string[0],
            new Dictionary<string, double>());

        /// <summary>Whether the model stands for no challenge (125/Dashes' achievement model overrides it for its empty one).</summary>
        public virtual bool HasNoData => ReferenceEquals(this, NoData);

        /// <summary>Whether any progress is made towards the target.</summary>
        public bool HasProgress => Progress > 0;

        /// <summary>Whether the target is reached.</summary>
        public bool HasMaxProgress => Target > 0 && Progress >= Target;

        /// <summary>The progress as a percentage of the target (0 to 100).</summary>
        public int Percentage => Target > 0 ? (int)Math.Min(100, Progress * 100 / Target) : 0;

        /// <summary>Whether the challenge must be done within a number of spins: its "spins" condition (the key is named
        /// to fit; the tree does not hold it), SpinsLimit of them, of which SpinsLeft are left after the spins counted.</summary>
        public bool HasLimits => Conditions != null && Conditions.ContainsKey(SpinsCondition);

        public int SpinsLimit => HasLimits ? (int)Conditions[SpinsCondition] : 0;

        public int SpinsLeft => HasLimits ? Math.Max(0, SpinsLimit - EventsCount) : 0;

        /// <summary>Whether a challenge with a spins limit spent its spins short of its target (guessed from 125/Dashes'
        /// machine icon, which offers extra spins then).</summary>
        public bool IsFailed => HasLimits && SpinsLeft == 0 && !HasMaxProgress;

        private const string SpinsCondition = "spins";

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
