/*
 * Adds a description to a time challenge model, and every other member reads straight through to
 * the wrapped model, so values are current at each read rather than copied. The wrapper relays the
 * wrapped model's ProgressUpdated event to its own subscribers.
 */
using System;
using Linq.Extras;
using BRITEVEX.ChallengeRules.API;
using BRITEVEX.TimeChallenges.API.Model;

namespace BRITEVEX.Dashes.SuperChallenges.Api.Model
{
    public class DashesSuperChallengeModel
    {
        /// <summary>
        /// Starts as an empty delegate so the relay can fire with no subscribers.
        /// </summary>
        public event Action ProgressUpdated = () => { };

        public readonly string Description;

        public readonly TimeChallengeInfoModel TimeChallenge;

        public DashesSuperChallengeModel(TimeChallengeInfoModel timeChallenge, string description)
        {
            TimeChallenge = timeChallenge;
            Description = description;

            // The wrapped model keeps this handler, and through it a reference to the wrapper, for
            // as long as the subscription lasts.
            TimeChallenge.ProgressUpdated += () => ProgressUpdated();
        }

        #region AbstractRewardModelFields

        /// <summary>
        /// A null or empty reward id counts as no reward.
        /// </summary>
        public bool HasReward => !TimeChallenge.RewardId.IsNullOrEmpty();

        public DateTime Expiration => TimeChallenge.Expiration;

        public string Id => TimeChallenge.Id;

        public string BundleId => TimeChallenge.BundleId;

        public string RewardId => TimeChallenge.RewardId;

        public TimeChallengeStatus Status => TimeChallenge.Status;

        #endregion

        #region ChallengeRulesModelFields

        public string[] AssetKeys => TimeChallenge.AssetKeys;

        public int EventsCount => TimeChallenge.EventsCount;

        public int SpinsLeft => TimeChallenge.SpinsLeft;

        public double Target => TimeChallenge.Target;

        public double Progress => TimeChallenge.Progress;

        public int Percentage => TimeChallenge.Percentage;

        #endregion

        /// <summary>
        /// Shared instance built on TimeChallengeInfoModel.Empty with an empty description.
        /// </summary>
        public static DashesSuperChallengeModel Empty =
            new DashesSuperChallengeModel(TimeChallengeInfoModel.Empty, string.Empty);
    }
}
