/*
 * Builds a video item model synchronously, taking no stop token, unlike the other item builders.
 */
using BRITEVEX.NewsFeed.Decorator;

namespace BRITEVEX.NewsFeed.Model.Builder.ItemBuilder
{
    public interface INewsFeedVideoInAppItemBuilder
    {
        NewsFeedItemModelBase Build(NewsFeedVideoInAppDecorator data, int uniqueId);
    }
}
