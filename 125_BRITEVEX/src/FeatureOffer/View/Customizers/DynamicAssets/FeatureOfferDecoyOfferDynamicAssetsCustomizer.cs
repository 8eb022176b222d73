/*
 * Fills a decoy offer popup with dynamic assets in two passes, media first and then texts. Each
 * pass gets a fresh IDynamicAssetsCustomizationCommand from the command factory and targets the
 * same asset id and view. Customize is fully overridden, so the base background path does not run
 * for decoy offers. A cancellation check sits between the two passes.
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
    public class FeatureOfferDecoyOfferDynamicAssetsCustomizer : FeatureOfferDynamicAssetsDefaultCustomizer
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(FeatureOfferDecoyOfferDynamicAssetsCustomizer));

        private readonly ICommandFactory _commandFactory;

        public FeatureOfferDecoyOfferDynamicAssetsCustomizer(IDynamicAssetsService dynamicAssetsService, ICommandFactory commandFactory) : base(dynamicAssetsService)
        {
            _commandFactory = commandFactory;
        }
        
        public override FeatureOfferType FeatureType => FeatureOfferType.DecoyOffer;

        public override async Task Customize(Interfaces.IFeatureOfferDynamicAssetsCustomizable view, string dynamicAssetsId, CancellationToken stopToken)
        {
            // A view without the decoy interface only gets an error log. Nothing is requested, and
            // the task completes normally rather than faulting.
            if (!(view is Interfaces.IFeatureOfferDecoyOfferDynamicAssetsCustomizable decoyOfferPopup))
            {
                Log.Error("View should be defined as decoy offer customizable.");
                return;
            }
            
            await _commandFactory
                .Get<IDynamicAssetsCustomizationCommand>().CustomizeAsMedia(
                    dynamicAssetsId,
                    FeatureOfferAssetsTypesComposer.DecoyOfferMediaAssetsList,
                    decoyOfferPopup,
                    strategy: DynamicAssetsCustomizationStrategy.AtLeastOne,
                    stopToken: stopToken
                );
            
            // If cancellation arrived while media were loading, the text request is skipped
            // instead of being started on a stopped token.
            if (stopToken.IsCancellationRequested)
            {
                return;
            }
            
            // Texts use the Optional strategy while the media above use AtLeastOne. The value this
            // call returns is not inspected.
            await _commandFactory
                .Get<IDynamicAssetsCustomizationCommand>().CustomizeAsTexts(
                    dynamicAssetsId,
                    FeatureOfferAssetsTypesComposer.DecoyOfferTextAssetsList,
                    decoyOfferPopup,
                    strategy: DynamicAssetsCustomizationStrategy.Optional,
                    stopToken: stopToken
                );
        }
    }
}
