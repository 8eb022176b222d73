// Stand-in written from the program's callers: BRITEVEX.Analytics.FeaturesTracking.GameFeatureDialogActionTypes is used here but not held by this program.

namespace BRITEVEX.Analytics.FeaturesTracking
{
    public partial class GameFeatureDialogActionTypes
    {
        public static dynamic Button1 { get; set; }
        public static dynamic Close { get; set; }
        public static dynamic Share { get; set; }
    }
}
