// Stand-in written from the program's callers: BRITEVEX.Analytics.FeaturesTracking.GameFeatureEvents is used here but not held by this program.

namespace BRITEVEX.Analytics.FeaturesTracking
{
    public partial class GameFeatureEvents
    {
        public static dynamic GameFeatureDialogImpressionSuccessEvent(dynamic collectibles, dynamic receivedCards, string messageId) => default;
        public static dynamic GameFeatureDialogUserActionEvent(dynamic collectibles, dynamic receivedCards, dynamic close, string messageId) => default;
    }
}
