/*
 * Customizes a view's dynamic assets for one offer type, named by FeatureType, using an asset id
 * and a cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.FeatureOffer.API;
using BRITEVEX.FeatureOffer.Interfaces;

namespace BRITEVEX.FeatureOffer.View.Customizers.DynamicAssets {
    public interface IFeatureOfferDynamicAssetsCustomizer {
        FeatureOfferType FeatureType { get; }

        Task Customize(IFeatureOfferDynamicAssetsCustomizable view, string dynamicAssetsId, CancellationToken stopToken);
    }
}
