// Stand-in written from the program's callers: BRITEVEX.Analytics.FeaturesTracking.GameFeatureTypes is used here but not held by this program.

namespace BRITEVEX.Analytics.FeaturesTracking
{
    public partial class GameFeatureTypes
    {
        public static dynamic Collectibles { get; set; }
    }
}
