/*
 * Adapts milestone reward popup image requests to the custom SKU icon provider, so the popup side
 * depends only on this interactor. Each call is passed straight through, together with the hunt id
 * and token.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.XHunt.Common.Interactor;
using Monosyne.Scene.V3;

namespace BRITEVEX.XHunt.RewardNotification.MilestoneReward
{
    public class XHuntMilestonePopupInteractor : IXHuntMilestonePopupInteractor
    {
        private readonly IXHuntCustomSkuIconProvider _skuIconProvider;

        public XHuntMilestonePopupInteractor(IXHuntCustomSkuIconProvider skuIconProvider)
        {
            _skuIconProvider = skuIconProvider;
        }

        public Task<AbstractNode[]> GetImages(Tuple<BundleSkuUnitModel, string>[] pairs, string huntId,
            CancellationToken token = default(CancellationToken))
        {
            // The provider's task is returned without awaiting, so its results, exceptions and
            // cancellation reach the caller unchanged.
            return _skuIconProvider.ProvideWithCreate(pairs, huntId, token);
        }
    }
}
