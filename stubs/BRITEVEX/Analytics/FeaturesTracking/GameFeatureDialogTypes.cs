// Stand-in written from the program's callers: BRITEVEX.Analytics.FeaturesTracking.GameFeatureDialogTypes is used here but not held by this program.

namespace BRITEVEX.Analytics.FeaturesTracking
{
    public partial class GameFeatureDialogTypes
    {
        public static dynamic ReceivedCards { get; set; }
    }
}
