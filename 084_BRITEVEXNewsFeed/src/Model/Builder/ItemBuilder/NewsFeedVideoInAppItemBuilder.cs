/*
 * Builds a video item straight from the message, synchronously and without a cancellation token.
 */
using BRITEVEX.NewsFeed.Decorator;

namespace BRITEVEX.NewsFeed.Model.Builder.ItemBuilder
{
    public class NewsFeedVideoInAppItemBuilder : INewsFeedVideoInAppItemBuilder
    {
        public NewsFeedItemModelBase Build(NewsFeedVideoInAppDecorator data, int uniqueId) => 
            new NewsFeedVideoInAppItemModel(uniqueId, data.MessageModel);
    }
}
