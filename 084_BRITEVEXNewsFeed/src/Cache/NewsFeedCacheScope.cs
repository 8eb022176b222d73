/*
 * Scope key that groups the news feed's images in the shared image cache.
 */
namespace BRITEVEX.NewsFeed.Cache
{
    public static class NewsFeedCacheScope
    {
        public const string Id = "NewsFeedCacheScope";
    }
}
