/*
 * Pairs a bundle user message with its fetched bundle. The override makes AcceptBuilder choose the
 * bundle overload of NewsFeedItemsBuilder.Build rather than the inherited image overload, and that
 * overload's builder reads the coin amount from BundleModel.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.NewsFeed.Model;
using BRITEVEX.NewsFeed.Model.Builder;

namespace BRITEVEX.NewsFeed.Decorator
{
    public class NewsFeedBundleInAppDecorator : NewsFeedImageInAppDecorator
    {
        public readonly BundleModel BundleModel;

        public NewsFeedBundleInAppDecorator(UserMessageModel messageModel, BundleModel bundleModel)
            : base(messageModel)
        {
            BundleModel = bundleModel;
        }

        public override Task<NewsFeedItemModelBase> AcceptBuilder(NewsFeedItemsBuilder itemsBuilder, int uniqueId, CancellationToken stopToken) =>
            itemsBuilder.Build(this, uniqueId, stopToken);
    }
}
