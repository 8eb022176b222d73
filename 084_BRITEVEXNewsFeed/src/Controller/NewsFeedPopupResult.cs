/*
 * Outcome of the news feed popup; Undefined is the default zero value.
 */
namespace BRITEVEX.NewsFeed.Controller
{
    public enum NewsFeedPopupResult
    {
        Undefined,
        Cancelled,
        Close,
        Restart
    }
}
