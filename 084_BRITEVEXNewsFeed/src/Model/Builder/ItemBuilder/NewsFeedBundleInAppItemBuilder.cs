/*
 * Builds a bundle item once the coins containers repository has created one entry, taking the coin
 * amount from the bundle's "0" sku unit.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.NewsFeed.Cache;
using BRITEVEX.NewsFeed.Controller;
using BRITEVEX.NewsFeed.Decorator;

namespace BRITEVEX.NewsFeed.Model.Builder.ItemBuilder
{
    public class NewsFeedBundleInAppItemBuilder : INewsFeedBundleInAppItemBuilder
    {
        private readonly NewsFeedCoinsContainersRepository _coinsContainersRepository;
        
        public NewsFeedBundleInAppItemBuilder(NewsFeedCoinsContainersRepository coinsContainersRepository)
        {
            _coinsContainersRepository = coinsContainersRepository;
        }

        public async Task<NewsFeedItemModelBase> Build(NewsFeedBundleInAppDecorator data, int uniqueId, CancellationToken stopToken)
        {
            await _coinsContainersRepository.CreateOne();

            // Cancellation is checked only after CreateOne finishes, so the entry exists even when
            // the build is cancelled. The exception makes BuildAll stop the whole build.
            if (stopToken.IsCancellationRequested)
            {
                throw new OperationCanceledException();
            }
            
            var coinsAmount = NewsFeedBundlesProvider.GetCoinsAmountFromBundle(data.BundleModel);
            return new NewsFeedBundleInAppItemModel(uniqueId, data.MessageModel, coinsAmount);
        }
    }
}
