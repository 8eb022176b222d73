/*
 * Server error codes for Level Rush. AllowedCodes lists all three and goes with the config
 * request, and LevelRushService turns each one into an empty model.
 */
namespace BRITEVEX.LevelRush.Service
{
    public static class LevelRushErrorCodes
    {
        public const long FeatureDisabled = 13020000;
        public const long NoActiveChallenge = 13020001;
        public const long ChallengeFailed = 13020002;
        
        public static readonly long[] AllowedCodes = {
            FeatureDisabled,
            NoActiveChallenge,
            ChallengeFailed,
        };
    }
}
