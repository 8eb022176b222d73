/*
 * Handles the show-widget event bus command. It stops early when the feature segment is off or
 * there is no view context. Otherwise it waits for the widget's remote assets, builds the
 * presentation root and observes it until it ends. A registration on the context's dispose token
 * disposes the root if the token is cancelled, which tears the widget down.
 */
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotoCardsBingo.API.Context;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsBingo.Indication.Widget.Bootstrap.Command
{
    public class ShowBingoWidgetCommand : EventBusCommand<BingoIndicationContext>
    {
        private readonly IWidgetBuilder _widgetBuilder;
        private readonly IFeatureProvider _featureProvider;
        private readonly IRemoteAssetsHandler _assetsHandler;

        private PresentationRoot _root;

        public ShowBingoWidgetCommand(ResponseWithTopic responseWithTopic, IEventBusService busService,
            IWidgetBuilder widgetBuilder, IFeatureProvider featureProvider, IRemoteAssetsHandler assetsHandler)
            : base(responseWithTopic, busService)
        {
            _widgetBuilder = widgetBuilder;
            _featureProvider = featureProvider;
            _assetsHandler = assetsHandler;
        }

        protected override async Task ProcessCommand(BingoIndicationContext widgetContext)
        {
            // Without the bingo segment enabled, no assets are requested and no widget is built.
            if (!_featureProvider.IsSegmentIdEnabled(GameFeature.SlotoCardsBingo))
            {
                return;
            }

            if (widgetContext?.ViewContext == null)
            {
                return;
            }

            var registration = default(System.Threading.CancellationTokenRegistration);
            // Cancel is hooked only when the context carries a real token; the default
            // registration's Dispose does nothing.
            if (widgetContext.DisposeToken != System.Threading.CancellationToken.None)
            {
                registration = widgetContext.DisposeToken.Register(Cancel);
            }

            // If cancellation fires during this wait, Cancel finds _root still null and does
            // nothing, so the check below handles the exit.
            var assetResult =
                await _assetsHandler.RequestAndWait("scbingo_widget", widgetContext.DisposeToken);

            // We have to cancel all already running server calls and just to exit.
            if (!assetResult || widgetContext.DisposeToken.IsCancellationRequested)
            {
                registration.Dispose();
                return;
            }

            // The root is assigned before observing, so a later cancellation disposes this root
            // and ends Observe.
            _root = _widgetBuilder.Build(widgetContext);
            await _root.Observe();
            // The registration is released only after the root finishes, so cancellation can
            // dispose it for the whole widget lifetime.
            registration.Dispose();
        }

        private void Cancel()
        {
            _root?.Dispose();
        }
    }
}
