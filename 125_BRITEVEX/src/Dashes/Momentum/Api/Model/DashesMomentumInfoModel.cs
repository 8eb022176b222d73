/*
 * Immutable snapshot of momentum state. Three shared sentinels hold identical default values and
 * are told apart only by reference: the service starts with Initial, the builder and the disabled
 * feature give Empty, and expiry sets Expired.
 */
using System;
using System.Linq;

namespace BRITEVEX.Dashes.Momentum.Api.Model
{
    public class DashesMomentumInfoModel
    {
        public static readonly DashesMomentumInfoModel Initial = new DashesMomentumInfoModel(
            1f, 0, false, DateTime.MinValue, new DashesMomentumMultiplierModel[0]);

        public static readonly DashesMomentumInfoModel Empty = new DashesMomentumInfoModel(
            1f, 0, false, DateTime.MinValue, new DashesMomentumMultiplierModel[0]);
        
        public static readonly DashesMomentumInfoModel Expired = new DashesMomentumInfoModel(
            1f, 0, false, DateTime.MinValue, new DashesMomentumMultiplierModel[0]);

        public DashesMomentumInfoModel(float multiplier, int progress, bool purchased, DateTime expiration,
            DashesMomentumMultiplierModel[] multipliers)
        {
            Multiplier = multiplier;
            Progress = progress;
            Purchased = purchased;
            Expiration = expiration;
            Multipliers = multipliers;
        }
        
        public readonly float Multiplier;
        public readonly int Progress;
        public readonly bool Purchased;
        public readonly DateTime Expiration;
        public readonly DashesMomentumMultiplierModel[] Multipliers;
        
        /// <summary>
        /// This compares references because the class defines no equality, so a built model whose
        /// values match a sentinel still counts as valid.
        /// </summary>
        public bool IsValid => this != Empty && this != Initial && this != Expired;
        /// <summary>
        /// Counts the tiers at or below the current multiplier. A current value of 1.5 with tiers
        /// 1, 1.5 and 2 gives 2, and the order of the array does not matter.
        /// </summary>
        public int ReachedCount => Multipliers.Count(m => m.Multiplier <= Multiplier);
    }
}
