/*
 * Immutable result reporting whether the feature and a spin are available, along with a cooldown
 * value.
 */
namespace BRITEVEX.WheelOfStarsV2.Api.Model
{
    public class WOSAvailabilityInfo
    {
        public bool IsFeatureAvailable { get; }
        public bool IsSpinAvailable { get; }
        /// <summary>
        /// Stored exactly as passed, with no unit or range enforced.
        /// </summary>
        public double Cooldown { get; }

        public WOSAvailabilityInfo(bool isFeatureAvailable, bool isSpinAvailable, double cooldown)
        {
            IsFeatureAvailable = isFeatureAvailable;
            IsSpinAvailable = isSpinAvailable;
            Cooldown = cooldown;
        }
    }
}
