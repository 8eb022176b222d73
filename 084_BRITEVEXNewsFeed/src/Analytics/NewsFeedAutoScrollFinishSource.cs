/*
 * Reasons an auto-scroll ends, logged as integers: Elapsed 0, UserForced 1.
 */
namespace BRITEVEX.NewsFeed.Analytics
{
    public enum NewsFeedAutoScrollFinishSource
    {
        Elapsed,
        UserForced
    }
}
