// Stand-in for the framework's left panel activation (BRITEVEX.LeftSideBar.PanelActivationController): on a machine's
// request for its left panels ("BRITEVEX.Machines:LeftSidePanel"/"GetLeftSidePanelPlaceHolderContent"), a feature that
// is on for the player registers its kind of panel, makes its panel controller over a canvas on the request's view, and
// adds the panel to the request once it is ready (or unregisters it). The panel controller goes when the machine
// releases its panels ("LeftSidePanelPlaceHolderContentReleased").
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using EventBus;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.View.CanvasFactory;

namespace BRITEVEX.LeftSideBar
{
    public abstract class PanelActivationController : ControllerBase
    {
        private const string Topic = "BRITEVEX.Machines:LeftSidePanel";

        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly IFeatureProvider _featureProvider;
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        private LeftPanelFeatureController _panelController;
        private ContainerNode _canvas;

        protected PanelActivationController(ICanvasFactoryProvider factoryProvider, IEventBusSubscriber eventBusSubscriber,
            IFeatureProvider featureProvider, IModulesOrchestrator orchestrator)
        {
            _eventBusSubscriber = eventBusSubscriber;
            _featureProvider = featureProvider;
            Orchestrator = orchestrator;
        }

        protected IModulesOrchestrator Orchestrator { get; }

        /// <summary>The player's features, as the constructor was given them.</summary>
        protected IFeatureProvider FeatureProvider => _featureProvider;

        /// <summary>The machine's request being answered.</summary>
        protected GetLeftSidePanelRequest Request { get; private set; }

        protected virtual GameFeature Feature => GameFeature.None;

        protected virtual GameFeatureString FeatureString => GameFeatureString.None;

        protected abstract LeftPanelType Type { get; }

        protected abstract LeftPanelFeatureController CreatePanelController(ContainerNode leftPanelCanvas);

        /// <summary>On when the player has the feature's segment and feature key (those it names).</summary>
        protected virtual Task<bool> IsEnabled() =>
            Task.FromResult((Feature == GameFeature.None || _featureProvider.IsSegmentIdEnabled(Feature))
                            && (FeatureString == GameFeatureString.None || _featureProvider.IsFeatureIdEnabled(FeatureString)));

        protected override void OnInitialize()
        {
            _subscriptions.Add(_eventBusSubscriber.Subscribe<GetLeftSidePanelRequest>(Topic, "GetLeftSidePanelPlaceHolderContent", OnRequest));
            _subscriptions.Add(_eventBusSubscriber.SubscribeSimple(Topic, "LeftSidePanelPlaceHolderContentReleased", RemovePanelController));
        }

        private async void OnRequest(GetLeftSidePanelRequest request)
        {
            Request = request;
            if (!await IsEnabled() || !IsControllerAlive)
                return;
            request.RegisterPanel(Type);
            var view = (request.ViewContext as SF.Common.View.ViewContext)?.View;
            _canvas = new ContainerNode(view?.Game) { Id = Type + "PanelCanvas" };
            view?.AddChild(_canvas);
            _panelController = CreatePanelController(_canvas);
            AddController(_panelController);
            var panel = await _panelController.PanelReady;
            if (panel == null)
            {
                request.UnregisterPanel(Type);
                return;
            }
            _canvas.AddChild(panel.Content);
            request.AddPanel(panel);
        }

        private void RemovePanelController()
        {
            if (_panelController == null)
                return;
            RemoveController(_panelController);
            _panelController = null;
            _canvas?.Dispose();
            _canvas = null;
        }

        protected override void OnDispose()
        {
            foreach (var subscription in _subscriptions)
                subscription.Dispose();
            _subscriptions.Clear();
        }
    }
}
