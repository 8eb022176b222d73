// Stand-in for the framework's analytics names of features (BRITEVEX.Analytics.FeaturesTracking.GameFeatureTypes).
namespace BRITEVEX.Analytics.FeaturesTracking
{
    public static class GameFeatureTypes
    {
        public const string Collectibles = "Collectibles";
        public const string Dialog = "Dialog";
    }
}
