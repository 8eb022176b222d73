/*
 * Holds an unchanging expiration time and status for the super challenges feature, together with
 * three sentinel instances and checks for expiry and validity.
 */
using System;
using SF.Common.Utils;
using BRITEVEX.Dashes.SuperChallenges.Api.Dto;

namespace BRITEVEX.Dashes.SuperChallenges.Api.Model
{
    public class DashesSuperChallengesFeatureInfoModel
    {
        public readonly DateTime Expiration;

        public readonly DashesSuperChallengesStatus Status;

        public DashesSuperChallengesFeatureInfoModel(DateTime expiration, DashesSuperChallengesStatus status)
        {
            Expiration = expiration;
            Status = status;
        }

        /// <summary>
        /// Initial, Empty and Expired hold identical values, so only the reference comparisons in
        /// IsValid tell them apart.
        /// </summary>
        public static readonly DashesSuperChallengesFeatureInfoModel Initial =
            new DashesSuperChallengesFeatureInfoModel(DateTime.MinValue, DashesSuperChallengesStatus.Blocked);

        public static readonly DashesSuperChallengesFeatureInfoModel Empty =
            new DashesSuperChallengesFeatureInfoModel(DateTime.MinValue, DashesSuperChallengesStatus.Blocked);

        public static readonly DashesSuperChallengesFeatureInfoModel Expired =
            new DashesSuperChallengesFeatureInfoModel(DateTime.MinValue, DashesSuperChallengesStatus.Blocked);

        public bool IsExpired => Expiration.IsExpired();

        /// <summary>
        /// These comparisons are by reference, since the class defines no equality operator, so a
        /// new model with the same values as a sentinel passes them.
        /// </summary>
        public bool IsValid => this != Empty && this != Initial && this != Expired && !IsExpired;

        /// <summary>
        /// Turns negative once the expiration has passed; an expiration 90 seconds ahead gives
        /// about 90.0.
        /// </summary>
        public double ExpirationSecondsRemained => (Expiration - DateTime.UtcNow).TotalSeconds;
    }
}
