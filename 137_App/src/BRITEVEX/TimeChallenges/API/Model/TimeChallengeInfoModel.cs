using System;
using System.Collections.Generic;
using BRITEVEX.ChallengeRules.API;

namespace BRITEVEX.TimeChallenges.API.Model
{
    /// <summary>
    /// A feature's time challenge: its id, state, progress towards the target, when it expires, and the bundle and
    /// reward it gives. UniqueId is the challenge's run and lane; an update of the same challenge (UpdateProgress) moves
    /// its progress and state, an update of another one changes nothing. Empty is the one instance of no challenge.
    /// </summary>
    public class TimeChallengeInfoModel : ChallengeRulesModel
    {
        public static readonly TimeChallengeInfoModel Empty = new TimeChallengeInfoModel(0, 0, 0, string.Empty, new string[0],
            string.Empty, string.Empty, string.Empty, string.Empty, TimeChallengeStatus.Locked, DateTime.MinValue, new Dictionary<string, double>());

        public TimeChallengeInfoModel(double progress, int eventsCount, double target, string uniqueId, string[] assetKeys,
            string id, string feature, string bundleId, string rewardId, TimeChallengeStatus status, DateTime expiration,
            Dictionary<string, double> conditions) : base(uniqueId, progress, eventsCount, target, assetKeys, conditions)
        {
            Id = id;
            Feature = feature;
            BundleId = bundleId;
            RewardId = rewardId;
            Status = status;
            Expiration = expiration;
        }

        public string Id { get; }

        public string Feature { get; }

        public string BundleId { get; }

        public string RewardId { get; }

        public TimeChallengeStatus Status { get; private set; }

        public DateTime Expiration { get; }

        /// <summary>Whether any progress is made towards the target.</summary>
        public bool HasProgress => Progress > 0;

        /// <summary>The progress as a percentage of the target (0 to 100).</summary>
        public int Percentage => Target > 0 ? (int)Math.Min(100, Progress * 100 / Target) : 0;

        /// <summary>Whether the challenge must be done within a number of spins: its "spins" condition (the key is named
        /// to fit; the tree does not hold it), of which SpinsLeft are left after the spins counted.</summary>
        public bool HasLimits => Conditions != null && Conditions.ContainsKey(SpinsCondition);

        public int SpinsLeft => HasLimits ? Math.Max(0, (int)Conditions[SpinsCondition] - EventsCount) : 0;

        private const string SpinsCondition = "spins";

        public void UpdateProgress(TimeChallengeInfoModel model)
        {
            if (model.UniqueId != UniqueId)
            {
                return;
            }
            Status = model.Status;
            UpdateProgress((ChallengeRulesModel)model);
        }
    }
}
