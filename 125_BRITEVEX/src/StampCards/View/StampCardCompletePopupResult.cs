/*
 * Complete popup outcome; None is 0 and so the default.
 */
namespace BRITEVEX.StampCards.View
{
    public enum StampCardCompletePopupResult
    {
        None,
        Collect
    }
}
