/*
 * Creates an image item from the message synchronously and returns it as a completed task,
 * ignoring the token. Build is virtual so a subclass can replace it.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.NewsFeed.Decorator;

namespace BRITEVEX.NewsFeed.Model.Builder.ItemBuilder
{
    public class NewsFeedImageInAppItemBuilder : INewsFeedImageInAppItemBuilder
    {
        public virtual Task<NewsFeedItemModelBase> Build(NewsFeedImageInAppDecorator data, int uniqueId, CancellationToken stopToken)
        {
            NewsFeedItemModelBase item = new NewsFeedImageInAppItemModel(uniqueId, data.MessageModel);
            return Task.FromResult(item);
        }
    }
}
