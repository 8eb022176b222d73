/*
 * Turns decorated input data into news feed items, marks inner-circle in-app items and sorts the
 * result by priority. BuildAll calls AcceptBuilder on each decorator, and the decorator calls back
 * the Build overload for its own type. Each overload forwards to the matching per-type item
 * builder. An item's position in the input array becomes its unique id. A failed item is skipped,
 * and a cancellation stops building but keeps the items already built.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.NewsFeed.Command;
using BRITEVEX.NewsFeed.Decorator;
using BRITEVEX.NewsFeed.Model.Builder.ItemBuilder;

namespace BRITEVEX.NewsFeed.Model.Builder
{
    public class NewsFeedItemsBuilder
    {
        private readonly INewsFeedImageInAppItemBuilder _imageInAppItemBuilder;
        private readonly INewsFeedBundleInAppItemBuilder _bundleInAppItemBuilder;
        private readonly INewsFeedVideoInAppItemBuilder _videoInAppItemBuilder;
        private readonly INewsFeedRegularBonusItemBuilder _regularBonusItemBuilder;
        private readonly CommandFactory _commandFactory;

        public NewsFeedItemsBuilder(
            INewsFeedImageInAppItemBuilder imageInAppItemBuilder,
            INewsFeedBundleInAppItemBuilder bundleInAppItemBuilder,
            INewsFeedVideoInAppItemBuilder videoInAppItemBuilder,
            INewsFeedRegularBonusItemBuilder regularBonusItemBuilder,
            CommandFactory commandFactory)
        {
            _imageInAppItemBuilder = imageInAppItemBuilder;
            _bundleInAppItemBuilder = bundleInAppItemBuilder;
            _videoInAppItemBuilder = videoInAppItemBuilder;
            _regularBonusItemBuilder = regularBonusItemBuilder;
            _commandFactory = commandFactory;
        }
        
        public async Task<NewsFeedItemModelBase[]> BuildAll(INewsFeedInputDataDecorator[] inputData, CancellationToken stopToken)
        {
            var items = new List<NewsFeedItemModelBase>();
            // Because the index is the unique id, a skipped item leaves a gap: if entry 1 throws,
            // the ids are 0 and 2.
            for (var i = 0; i < inputData.Length; i++)
            {
                NewsFeedItemModelBase item;
                var dataItem = inputData[i];
                try
                {
                    item = await dataItem.AcceptBuilder(this, i, stopToken);
                }
                catch (System.OperationCanceledException)
                {
                    // A cancellation stops the whole loop. Items built so far are still
                    // marked and returned.
                    break;
                }
                catch
                {
                    // Any other exception, including one from a null entry, drops only that item.
                    continue;
                }
                
                items.Add(item);
            }

            // This call sits outside the try and still runs after a cancellation break, so
            // anything it throws, a cancellation included, leaves BuildAll without returning any
            // items.
            var innerCircleIds = await _commandFactory.Get<NewsFeedGetInnerCircleIdsCommand>().Execute(stopToken);
            // With a null or empty id list, IsInnerCircle keeps whatever value each item already
            // had.
            if (!innerCircleIds.IsNullOrEmpty())
            {
                foreach (var newsFeedItemModelBase in items)
                {
                    var inAppModel = newsFeedItemModelBase as NewsFeedInAppItemModel;
                    if (inAppModel != null)
                    {
                        newsFeedItemModelBase.IsInnerCircle = innerCircleIds.Contains(inAppModel.InAppId);   
                    }
                }
            }


            // OrderByDescending is a stable sort, so items with equal priority keep their build
            // order.
            return items.OrderByDescending(item => item.Priority).ToArray();
        }

        /// <summary>
        /// The compiler picks among these overloads from the decorator's static type inside each
        /// AcceptBuilder.
        /// </summary>
        public Task<NewsFeedItemModelBase> Build(NewsFeedImageInAppDecorator data, int uniqueId, CancellationToken stopToken) => _imageInAppItemBuilder.Build(data, uniqueId, stopToken);
        public Task<NewsFeedItemModelBase> Build(NewsFeedBundleInAppDecorator data, int uniqueId, CancellationToken stopToken) => _bundleInAppItemBuilder.Build(data, uniqueId, stopToken);
        /// <summary>
        /// The only synchronous overload, with no token; its decorator wraps the result in a task.
        /// </summary>
        public NewsFeedItemModelBase Build(NewsFeedVideoInAppDecorator data, int uniqueId) => _videoInAppItemBuilder.Build(data, uniqueId);
        public Task<NewsFeedItemModelBase> Build(NewsFeedRegularBonusDecorator data, int uniqueId, CancellationToken stopToken) => _regularBonusItemBuilder.Build(data, uniqueId, stopToken);
    }
}
