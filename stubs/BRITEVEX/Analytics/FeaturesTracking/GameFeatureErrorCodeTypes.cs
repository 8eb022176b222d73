// Stand-in for the framework's analytics names of a feature dialog's failures
// (BRITEVEX.Analytics.FeaturesTracking.GameFeatureErrorCodeTypes).
namespace BRITEVEX.Analytics.FeaturesTracking
{
    public static class GameFeatureErrorCodeTypes
    {
        public const string None = "None";
    }
}
