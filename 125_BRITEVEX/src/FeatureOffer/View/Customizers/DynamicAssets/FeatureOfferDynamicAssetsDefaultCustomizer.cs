/*
 * Base dynamic assets customizer: by default Customize hands the "backgroundUrl" asset and the
 * view's SetDynamicBackground to SetImage. Subclasses override Customize and FeatureType for
 * specific offer types. SetAsset is a shared helper that requests one named asset through a
 * supplied requester and passes the result to a view setter.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using XLog;
using SF.Common.Logging;
using BRITEVEX.FeatureOffer.API;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.FeatureOffer.Interfaces;

namespace BRITEVEX.FeatureOffer.View.Customizers.DynamicAssets
{
    public partial class FeatureOfferDynamicAssetsDefaultCustomizer : IFeatureOfferDynamicAssetsCustomizer
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(FeatureOfferDynamicAssetsDefaultCustomizer));

        private readonly IDynamicAssetsService _dynamicAssetsService;

        public FeatureOfferDynamicAssetsDefaultCustomizer(IDynamicAssetsService dynamicAssetsService)
        {
            _dynamicAssetsService = dynamicAssetsService;
        }
        
        /// <summary>
        /// The base reports None, and each subclass overrides this with its own offer type.
        /// </summary>
        public virtual FeatureOfferType FeatureType => FeatureOfferType.None;
                
        public virtual Task Customize(Interfaces.IFeatureOfferDynamicAssetsCustomizable view, string dynamicAssetsId, CancellationToken stopToken)
        {
            // An already cancelled token completes at once, without requesting anything.
            if (stopToken.IsCancellationRequested)
            {
                return Task.CompletedTask;
            }

            return SetImage("backgroundUrl", view.SetDynamicBackground, dynamicAssetsId, stopToken);
        }

        protected static async Task SetAsset<T>(string dynamicAssetsId, string assetName, Func<string, string, CancellationToken, Task<T>> requester, Action<T> receiver, CancellationToken stopToken)
        {
            var asset = await requester(dynamicAssetsId, assetName, stopToken);
            // A null result and a cancellation that arrived during the request are handled the
            // same way. A warning is logged and the receiver is not called, so the view keeps
            // whatever it showed before.
            if (asset == null || stopToken.IsCancellationRequested)
            {
                Log.Warn(LogCategory.Feature, "Dynamic asset couldn't be loaded.");
                return;
            }

            receiver(asset);
        }
    }
}
