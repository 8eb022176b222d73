// Written from the program's callers (Game469's animation components): the ids of the feature sets the machine's animations
// ask the feature builder for, as the sets name themselves (the set's class name without "Set", as 125's sets do).
namespace BRITEVEX.Machines.Games.Game469
{
    public static class FeatureIds
    {
        public const string BonusGameFeature = "BonusGameFeature";
        public const string BonusGameLockFeature = "BonusGameLockFeature";
        public const string CoinsGrabFeature = "CoinsGrabFeature";
        public const string DelayJackpotAnticipationFeature = "DelayJackpotAnticipationFeature";
        public const string ExpandingWild = "ExpandingWildFeature";
        public const string LastIconInRowAnticipationFeature = "LastIconInRowAnticipationFeature";
    }
}
