using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.FeatureOffer.View.Customizers.DynamicAssets
{
    public partial class FeatureOfferDynamicAssetsDefaultCustomizer
    {
        /// <summary>
        /// Hands the image of the offer's asset pack under the name to the view's receiver; a missing image leaves the
        /// view as it was.
        /// </summary>
        protected Task SetImage(string assetName, Action<Stream> receiver, string dynamicAssetsId, CancellationToken stopToken) =>
            SetAsset<Stream>(dynamicAssetsId, assetName,
                (id, name, token) => _dynamicAssetsService.GetAsset<Stream>(new[] { id }, name, token), receiver, stopToken);
    }
}
