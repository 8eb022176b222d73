/*
 * Defines two popup result values, Close and CheckItOut.
 */
namespace BRITEVEX.UnlockFeature.View {
    public enum UnlockFeaturePopupResult {
        Close,
        CheckItOut
    }
}
