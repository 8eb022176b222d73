/*
 * Input data hands itself to a NewsFeedItemsBuilder to get its feed item model asynchronously,
 * passing a unique id and stop token.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.NewsFeed.Model;
using BRITEVEX.NewsFeed.Model.Builder;
using BRITEVEX.NewsFeed.Model.Builder.ItemBuilder;

namespace BRITEVEX.NewsFeed.Decorator
{
    public interface INewsFeedInputDataDecorator
    {
        Task<NewsFeedItemModelBase> AcceptBuilder(
            NewsFeedItemsBuilder builder,
            int uniqueId,
            CancellationToken stopToken);
    }
}
