/*
 * Owns the blast game's child controllers and creates them on demand from event bus requests. A
 * left side panel request builds the progress panel controller, and a widget request for the
 * BastilleGame type builds the widget controller. Release events remove each child, and disposal
 * removes both. It also listens for the in-app shown event and, when a feature flag is enabled,
 * triggers a login-flow feature offer. At most one instance of each child exists, held in a field
 * that is cleared on removal.
 */
using Core.Utils;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.BlastGame.Widget;
using BRITEVEX.FeatureOffer.API;
using BRITEVEX.LeftSideBar;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Widgets.API;
using System;
using System.Linq;
using System.Threading.Tasks;
using XLog;

namespace BRITEVEX.BlastGame.Controller
{
    public class BlastGameRootController : ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(BlastGameRootController));

        private readonly IControllerFactory _controllerFactory;
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly IFeatureOfferService _featureOfferService;
        private readonly IFeatureProvider _featureProvider;
        private readonly IRemoteAssetsHandler _assetsHandler;

        private IDisposable[] _subscriptions;

        private BlastGameProgressPanelController _blastGameProgressPanelController;
        private BlastGameWidgetController _blastGameWidgetController;
        /// <summary>
        /// Disposed by OnLoginInAppsShown when its first event arrives. It is also part of
        /// _subscriptions, so it is disposed with the rest on teardown.
        /// </summary>
        private IDisposable _offerSubscription;

        public BlastGameRootController(
            IControllerFactory controllerFactory,
            IEventBusSubscriber eventBusSubscriber,
            IFeatureOfferService featureOfferService,
            IFeatureProvider featureProvider,
            IRemoteAssetsHandler assetsHandler)
        {
            _controllerFactory = controllerFactory;
            _eventBusSubscriber = eventBusSubscriber;
            _featureOfferService = featureOfferService;
            _featureProvider = featureProvider;
            _assetsHandler = assetsHandler;
        }

        protected override void OnInitialize()
        {
            _offerSubscription = _eventBusSubscriber
                    .SubscribeSimple("InApps", "InAppsShown", OnLoginInAppsShown);
            
            _subscriptions = new[]
            {
                _eventBusSubscriber
                    .Subscribe<GetLeftSidePanelRequest>(
                        "BRITEVEX.Machines:LeftSidePanel",
                        "GetLeftSidePanelPlaceHolderContent",
                        PrepareProgressPanel),
                _eventBusSubscriber
                    .SubscribeSimple(
                        "BRITEVEX.Machines:LeftSidePanel",
                        "LeftSidePanelPlaceHolderContentReleased",
                        RemoveProgressPanel),
                _eventBusSubscriber
                    .Subscribe<GetWidgetRequest>(
                        "Widgets",
                        "GetWidgetContent",
                        PrepareWidget,
                        p => p.WidgetTypes.Contains(WidgetType.BastilleGame)),
                _eventBusSubscriber
                    .SubscribeSimple(
                        "Widgets",
                        "WidgetContentReleased",
                        RemoveWidget),
                _offerSubscription
            };
            
            Log.Info($"Initialized with {_subscriptions.Length} subscriptions");
        }

        protected override void OnStart()
        {
        }

        /// <summary>
        /// Registers the Bastille panel type first, then awaits panel preparation. If no panel
        /// resulted, the type is unregistered again.
        /// </summary>
        private async void PrepareProgressPanel(GetLeftSidePanelRequest request)
        {
            Log.Info($"{nameof(PrepareProgressPanel)}");

            request.RegisterPanel(LeftPanelType.Bastille);

            await AddProgressPanelController(request.ViewContext);
            
            // Tutorial assets are requested after panel preparation, whether or not preparation
            // produced a panel.
            PreloadTutorialAssets();
            
            if (_blastGameProgressPanelController?.Panel != null)
            {
                request.AddPanel(_blastGameProgressPanelController.Panel);
            }
            else
            {
                request.UnregisterPanel(LeftPanelType.Bastille);
            }
        }

        private void PreloadTutorialAssets()
        {
            // Requests blast_game_tutorial only when it is not already available, and does not
            // wait for the resources to load.
            var assetAvailable = _assetsHandler.IsAssetsAvailable("blast_game_tutorial");
            if (assetAvailable)
            {
                return;
            }
            
            _assetsHandler.RequestResources("blast_game_tutorial");
        }

        private void PrepareWidget(GetWidgetRequest request)
        {
            Log.Info($"{nameof(PrepareWidget)}");

            // Another widget request while a widget controller exists is ignored.
            if (_blastGameWidgetController == null)
            {
                _blastGameWidgetController = _controllerFactory
                    .CreateEx<BlastGameWidgetController>().WithContext(request.ViewContext)
                    .Set(c => c.WithWidgetRegistrator(request.WidgetRegistrator))
                    .Build();
                AddController(_blastGameWidgetController);
            }
        }
        
        private void RemoveProgressPanel()
        {
            Log.Info($"{nameof(RemoveProgressPanel)}");
            RemoveProgressPanelController();
        }

        private void RemoveWidget()
        {
            Log.Info($"{nameof(RemoveWidget)}");
            RemoveWidgetController();
        }

        private async void OnLoginInAppsShown()
        {
            // Disposed before the feature check so only this first in-app event is handled. Unlike
            // the panel's offer, no token is passed to Trigger.
            _offerSubscription.DisposeIfNotNull();
            if (_featureProvider.IsFeatureIdEnabled(GameFeatureString.BlastOfferLoginTrigger))
            {
                var featureOfferData = new FeatureOfferData(
                    FeatureOfferTrigger.LoginFlow,
                    FeatureOfferType.Auto);

                await _featureOfferService.Trigger(
                    featureOfferData);
            }
        }

        private Task AddProgressPanelController(SF.Common.UI.IViewContext context)
        {
            // Repeated panel requests reuse the existing controller and get a completed task
            // instead of preparing the panel again.
            if (_blastGameProgressPanelController == null)
            {
                _blastGameProgressPanelController = _controllerFactory
                    .CreateEx<BlastGameProgressPanelController>().WithContext(context)
                    .Build();

                AddController(_blastGameProgressPanelController);
                return _blastGameProgressPanelController.PreparePanel();
            }
            return TaskUtils.CompletedTask;
        }

        private void RemoveProgressPanelController()
        {
            // Clearing the field lets the next panel request build a new child.
            if (_blastGameProgressPanelController != null)
            {
                RemoveController(_blastGameProgressPanelController);
                _blastGameProgressPanelController = null;
            }
        }
        
        private void RemoveWidgetController()
        {
            // Clearing the field lets the next widget request build a new child.
            if (_blastGameWidgetController != null)
            {
                RemoveController(_blastGameWidgetController);
                _blastGameWidgetController = null;
            }
        }

        protected override void OnStop()
        {
        }

        /// <summary>
        /// Both children are removed before the event bus subscriptions are disposed.
        /// </summary>
        protected override void OnDispose()
        {
            RemoveProgressPanelController();
            RemoveWidgetController();

            _subscriptions.DisposeAll();
        }
    }
}
