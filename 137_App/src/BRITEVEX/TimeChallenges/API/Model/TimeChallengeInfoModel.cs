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
