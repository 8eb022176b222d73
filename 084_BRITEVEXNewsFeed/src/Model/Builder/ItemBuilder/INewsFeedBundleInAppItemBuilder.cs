/*
 * Builds a feed item model from a bundle in-app decorator asynchronously, with a unique id and
 * stop token.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.NewsFeed.Decorator;

namespace BRITEVEX.NewsFeed.Model.Builder.ItemBuilder
{
    public interface INewsFeedBundleInAppItemBuilder
    {
        Task<NewsFeedItemModelBase> Build( NewsFeedBundleInAppDecorator data, int uniqueId, CancellationToken stopToken);
    }
}
