/*
 * Builds a feed item model from a regular bonus decorator asynchronously, with a unique id and
 * stop token.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.NewsFeed.Decorator;

namespace BRITEVEX.NewsFeed.Model.Builder.ItemBuilder
{
    public interface INewsFeedRegularBonusItemBuilder
    {
        Task<NewsFeedItemModelBase> Build(NewsFeedRegularBonusDecorator data, int uniqueId, CancellationToken stopToken);
    }
}
