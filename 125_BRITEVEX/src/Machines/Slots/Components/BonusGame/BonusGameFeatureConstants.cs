/*
 * Feature and event id strings for the bonus game, built with nameof so that each value is a
 * compile-checked identifier name.
 */
namespace BRITEVEX.Machines.Slots.Components.BonusGame
{
    public static class BonusGameFeatureConstants
    {
        /// <summary>
        /// nameof makes this value "BonusGameFeature"; each of the others equals its own constant's
        /// name, for example "BonusGameLockFeature".
        /// </summary>
        public const string BonusGameFeatureId = nameof(BonusGameFeature);

        public const string BonusGameAwardedWithFreeSpinsEventId = nameof(BonusGameAwardedWithFreeSpinsEventId);
        public const string BonusGameAwardedWithRepinsEventId = nameof(BonusGameAwardedWithRepinsEventId);
        public const string BonusGameAwardedWithRewardEventId = nameof(BonusGameAwardedWithRewardEventId);
        public const string BonusGameLockFeature = nameof(BonusGameLockFeature);
    }
}
