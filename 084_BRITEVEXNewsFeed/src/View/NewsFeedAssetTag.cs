/*
 * Defines one shared string constant, AssetTag, for code that refers to the news feed tag.
 */
namespace BRITEVEX.NewsFeed.View
{
	public static class NewsFeedAssetTag
	{
		public const string AssetTag = "news_feed";
	}
}
