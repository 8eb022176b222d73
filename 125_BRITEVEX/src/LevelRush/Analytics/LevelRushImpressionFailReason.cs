/*
 * Holds fail reason codes as string constants; being const, their values are copied into callers
 * at compile time.
 */
namespace BRITEVEX.LevelRush.Analytics
{
    public static class LevelRushImpressionFailReason
    {
        public const string FlowCanceled = "0";
        public const string ResourcesNotLoaded = "1";
        public const string BonusNotAvailable = "2";
    }
}
