// Stand-in for the framework's analytics names of feature dialogs (BRITEVEX.Analytics.FeaturesTracking.GameFeatureDialogTypes).
namespace BRITEVEX.Analytics.FeaturesTracking
{
    public static class GameFeatureDialogTypes
    {
        public const string ReceivedCards = "ReceivedCards";
    }
}
