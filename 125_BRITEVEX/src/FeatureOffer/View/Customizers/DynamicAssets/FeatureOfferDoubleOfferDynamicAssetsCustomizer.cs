/*
 * Fills a double offer popup with dynamic media through a single
 * IDynamicAssetsCustomizationCommand call, using the DoubleOfferAssetsList set and the AtLeastOne
 * strategy. Unlike the decoy customizer it requests no texts. The command's result is discarded,
 * so there is no default background fallback when media fail.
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
    public class FeatureOfferDoubleOfferDynamicAssetsCustomizer : FeatureOfferDynamicAssetsDefaultCustomizer
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(FeatureOfferDoubleOfferDynamicAssetsCustomizer));

        private readonly ICommandFactory _commandFactory;

        public FeatureOfferDoubleOfferDynamicAssetsCustomizer(IDynamicAssetsService dynamicAssetsService, ICommandFactory commandFactory) : base(dynamicAssetsService)
        {
            _commandFactory = commandFactory;
        }
        
        public override FeatureOfferType FeatureType => FeatureOfferType.DoubleOffer;

        public override async Task Customize(Interfaces.IFeatureOfferDynamicAssetsCustomizable view, string dynamicAssetsId, CancellationToken stopToken)
        {
            // A view without the double offer interface is logged and left untouched. The base
            // Customize is not called for it either, so it gets no background request.
            if (!(view is Interfaces.IFeatureOfferDoubleOfferDynamicAssetsCustomizable doubleOfferPopup))
            {
                Log.Error("View should be defined as double offer customizable.");
                return;
            }
            
            await _commandFactory
                .Get<IDynamicAssetsCustomizationCommand>().CustomizeAsMedia(
                    dynamicAssetsId,
                    FeatureOfferAssetsTypesComposer.DoubleOfferAssetsList,
                    doubleOfferPopup,
                    strategy: DynamicAssetsCustomizationStrategy.AtLeastOne,
                    stopToken: stopToken
                );
        }
    }
}
