/*
 * Power-up state whose end time is fixed when the model is built, as the current UTC time plus the
 * seconds left. RemainingTime and IsActive are recomputed from the clock on every read, so the
 * same instance turns inactive once that moment passes.
 */
using System;

namespace BRITEVEX.Adventures.Model.FullInfo {
    public class PowerUpModel {
        public readonly bool IsAvailable;
        public readonly int DurationSec;
        public readonly double Multiplier;
        public readonly double ActiveMultiplier;
        private readonly DateTime _endDate;

        public PowerUpModel(bool isAvailable, int timeLeftSec, int durationSec, double activeMultiplier, double multiplier) {
            IsAvailable = isAvailable;
            DurationSec = durationSec;
            ActiveMultiplier = activeMultiplier;
            Multiplier = multiplier;
            _endDate = DateTime.UtcNow + TimeSpan.FromSeconds(timeLeftSec);
        }

        public bool IsActive {
            get {
                return RemainingTime.TotalSeconds > 0;
            }
        }

        public TimeSpan RemainingTime {
            get {
                var result = _endDate - DateTime.UtcNow;
                // Clamped at zero, so an expired or negative countdown reads as zero. Example:
                // timeLeftSec 90 read 120 seconds later gives zero, not minus 30.
                if (result.TotalSeconds < 0) {
                    return TimeSpan.Zero;
                }
                return result;
            }
        }

        /// <summary>
        /// With zero seconds left, Empty is inactive from the start; its duration and both
        /// multipliers are 1.
        /// </summary>
        public readonly static PowerUpModel Empty = new PowerUpModel(false, 0, 1, 1.0, 1.0);
    }
}
