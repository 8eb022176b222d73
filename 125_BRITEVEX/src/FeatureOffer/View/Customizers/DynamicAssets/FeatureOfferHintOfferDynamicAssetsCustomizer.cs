/*
 * Fills a hint offer popup with dynamic media from HintOfferAssetsList using the AtLeastOne
 * strategy. When the media command reports false, the view is switched to its default background
 * instead. Only the media pass runs; no texts are requested.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common.Logging;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.FeatureOffer.API;
using BRITEVEX.FeatureOffer.View.AssetsTypesComposer;
using XLog;

namespace BRITEVEX.FeatureOffer.View.Customizers.DynamicAssets
{
    public class FeatureOfferHintOfferDynamicAssetsCustomizer : FeatureOfferDynamicAssetsDefaultCustomizer
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(FeatureOfferHintOfferDynamicAssetsCustomizer));

        private readonly ICommandFactory _commandFactory;

        public FeatureOfferHintOfferDynamicAssetsCustomizer(IDynamicAssetsService dynamicAssetsService, ICommandFactory commandFactory) : base(dynamicAssetsService)
        {
            _commandFactory = commandFactory;
        }
        
        public override FeatureOfferType FeatureType => FeatureOfferType.Hints;

        public override async Task Customize(Interfaces.IFeatureOfferDynamicAssetsCustomizable view, string dynamicAssetsId, CancellationToken stopToken)
        {
            // A view without the hint offer interface is logged and gets neither dynamic media nor
            // the default background fallback.
            if (!(view is Interfaces.IFeatureOfferHintOfferDynamicAssetsCustomizable hintOfferPopup))
            {
                Log.Error("View should be defined as hint offer customizable.");
                return;
            }

            var result = await _commandFactory
                .Get<IDynamicAssetsCustomizationCommand>().CustomizeAsMedia(
                dynamicAssetsId,
                FeatureOfferAssetsTypesComposer.HintOfferAssetsList,
                hintOfferPopup,
                strategy: DynamicAssetsCustomizationStrategy.AtLeastOne,
                stopToken: stopToken
                );
            
            // No token check comes before this, so the fallback depends only on the command's
            // result.
            if (result == false)
            {
                view.SetDefaultBackground();
            }
        }
    }
}
