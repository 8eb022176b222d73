/*
 * Immutable model of one clan challenge, used for lists and banners. Its timing and state
 * properties are recomputed from the current UTC clock each time they are read. One public
 * constructor describes a running challenge with an end time, goal and progress. The other
 * describes a challenge that has not started, with a start time and an end of long.MaxValue. The
 * protected constructor builds the single shared empty instance.
 */
using Core;
using Core.Utils;
using Monosyne;
using Monosyne.Ext;
using BRITEVEX.InApp.API.Model;
using System;
using XLog;

namespace BRITEVEX.ClansChallenges.API.Public.Model
{
    public class ChallengeShortModel : IChallengeShortModel, IBannerModel
    {
        /// <summary>
        /// The one empty instance returned by GetEmpty; it is the only one with IsEmpty true.
        /// </summary>
        private static readonly ChallengeShortModel Empty = new ChallengeShortModel();

        public static ChallengeShortModel GetEmpty()
        {
            return Empty;
        }

        protected ChallengeShortModel()
        {
            IsEmpty = true;
            ChallengeId = string.Empty;
            Position = 0;
            Assets = ChallengeAssetsModel.Empty;
            StartTimestampMs = 0L;
            EndTimestampMs = 0L;
            Goal = 0;
            Progress = 0;
            FeatureType = ClanChallengesFeatureType.Unknown;
        }

        public bool IsEmpty { get; }
        public string ChallengeId { get; }
        public int Position { get; }
        public ChallengeAssetsModel Assets { get; }
        public long StartTimestampMs { get; }
        public long EndTimestampMs { get; }
        public int Goal { get; }
        public int Progress { get; }
        public ClanChallengesFeatureType FeatureType { get; }
        /// <summary>
        /// The timer shows only in the Active state, not when the challenge is Completed or
        /// Expired.
        /// </summary>
        public bool IsTimerEnabled => State == ClanChallengeItemState.Active;
        public DateTime ExpirationDate => EndTimestampMs.ToDateTime();

        public ChallengeShortModel(string challengeId, int position, ChallengeAssetsModel assets, long endTimestampMs,
            int goal, int progress, ClanChallengesFeatureType featureType)
        {
            IsEmpty = false;
            ChallengeId = challengeId;
            Position = position;
            Assets = assets;
            EndTimestampMs = endTimestampMs;
            Goal = goal;
            Progress = progress;
            FeatureType = featureType;
            // A start of 0 is always in the past, so IsNotStartedYet is false for running
            // challenges.
            StartTimestampMs = 0L;
        }

        public ChallengeShortModel(string challengeId, int position, long startTimestampMs, ClanChallengesFeatureType featureType)
        {
            IsEmpty = false;
            ChallengeId = challengeId;
            Position = position;
            StartTimestampMs = startTimestampMs;
            FeatureType = featureType;
            Assets = ChallengeAssetsModel.Empty;
            // long.MaxValue keeps IsNotFinishedYet true however far the clock advances.
            EndTimestampMs = long.MaxValue;
            Goal = 0;
            Progress = 0;
        }

        public bool IsNotStartedYet => StartTimestampMs > DateTime.UtcNow.ToUnixTimeTotalMilliseconds();
        public bool IsNotFinishedYet => EndTimestampMs > DateTime.UtcNow.ToUnixTimeTotalMilliseconds();
        public bool IsStartedAndNotFinished => !IsNotStartedYet && IsNotFinishedYet;

        /// <summary>
        /// Completion takes priority over time. Goal 10 with progress 10 is Completed even after
        /// the end. Progress 9 is Active before the end and Expired after it.
        /// </summary>
        public ClanChallengeItemState State {
            get {
                if (Progress >= Goal)
                {
                    return ClanChallengeItemState.Completed;
                }
                if (EndTimestampMs > DateTime.UtcNow.ToUnixTimeTotalMilliseconds())
                {
                    return ClanChallengeItemState.Active;
                }
                return ClanChallengeItemState.Expired;
            }
        }

        /// <summary>
        /// Progress divided by goal, capped at 1; for example, 3 of 4 gives 0.75 and 12 of 10 gives
        /// 1.0. With a goal of 0, float division yields infinity or NaN, both of which fail the
        /// comparison, so 1.0 is returned.
        /// </summary>
        public float ProgressBarValue {
            get {
                var value = (float)Progress / Goal;
                return value < 1.0f ? value : 1.0f;
            }
        }
    }
}
