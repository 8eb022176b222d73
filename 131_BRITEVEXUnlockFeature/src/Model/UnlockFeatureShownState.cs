/*
 * Whether a feature's unlock popup is still due or already shown.
 */
namespace BRITEVEX.UnlockFeature.Model
{
    public enum UnlockFeatureShownState
    {
        ReadyToShow = 1,
        AlreadyShown = 2
    }
}
