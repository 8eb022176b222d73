/*
 * Builds a feed item model from an image in-app decorator asynchronously, with a unique id and
 * stop token.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.NewsFeed.Decorator;
using SF.Common.Network;
using SF.Common.Time;

namespace BRITEVEX.NewsFeed.Model.Builder.ItemBuilder
{
    public interface INewsFeedImageInAppItemBuilder
    {
        Task<NewsFeedItemModelBase> Build(NewsFeedImageInAppDecorator data, int uniqueId, CancellationToken stopToken);
    }
}
