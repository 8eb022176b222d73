// Stand-in for the framework's analytics names of a player's actions in a feature dialog
// (BRITEVEX.Analytics.FeaturesTracking.GameFeatureDialogActionTypes).
namespace BRITEVEX.Analytics.FeaturesTracking
{
    public static class GameFeatureDialogActionTypes
    {
        public const string Button1 = "Button1";
        public const string Close = "Close";
        public const string Collect = "Collect";
        public const string ClickEggsCollect = "ClickEggsCollect";
        public const string Share = "Share";
    }
}
