/*
 * Root of the second-currency feature, driven by event-bus messages. OnStart subscribes to
 * top-panel, game-session and promo-popup events. The balance indicator child is created only when
 * the SlotoBucks segment is enabled, the top panel has supplied its SecondCurrencyModule container
 * and no indicator exists yet, so GameSessionReady and TopPanelInitialized can arrive in either
 * order. Child creation is deferred through the thread environment and rechecks state when it
 * runs. Top-panel teardown and OnDispose remove the children.
 */
using System;
using System.Collections.Generic;

using Autofac;

using EventBus;
using EventBus.Extensions;

using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Threading;

using SF.Common.Controllers.Infra;
using SF.Common.UI;

using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.Shared.Common.Model;

namespace BRITEVEX.SecondCurrency.Controller
{
    public class SecondCurrencyRootController : ControllerBase
    {
        private readonly IEventBusService _eventBusService;
        private readonly IControllerFactory _controllerFactory;
        private readonly IThreadEnvironment _threadEnvironment;
        private readonly Segmentation.API.IFeatureProvider _featureProvider;

        /// <summary>
        /// The five subscriptions made in OnStart, disposed together in OnDispose.
        /// </summary>
        private IDisposable[] _eventBusSubscriptions;
        /// <summary>
        /// Non-null while the indicator child exists; it also keeps a second indicator from being
        /// created.
        /// </summary>
        private SecondCurrencyBalanceController _secondCurrencyBalanceController;
        /// <summary>
        /// Container taken from the top panel; cleared when the panel deinitializes or this
        /// controller is disposed.
        /// </summary>
        private ContainerNode _indicationContainer;
        private SecondCurrencyViewController _secondCurrencyViewController;

        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("SecondCurrencyRootController");

        public SecondCurrencyRootController(IEventBusService eventBusService, 
            IControllerFactory controllerFactory, IThreadEnvironment threadEnvironment, 
            Segmentation.API.IFeatureProvider featureProvider)
        {
            _eventBusService = eventBusService;
            _controllerFactory = controllerFactory;
            _threadEnvironment = threadEnvironment;
            _featureProvider = featureProvider;
        }

        public override bool HasFastInitialization => true;

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            _eventBusSubscriptions = new[]
            {
                _eventBusService.Subscribe<Dictionary<string, ContainerNode>>(GameEventSource.TopPanel, TopPanelEvents.TopPanelInitialized, OnTopPanelInitialized),
                _eventBusService.SubscribeSimple(GameEventSource.TopPanel, TopPanelEvents.TopPanelDeinitialized, OnTopPanelDeinitialized),
                _eventBusService.Subscribe<IViewContext>(GameEventSource.TopPanel, TopPanelEvents.TopPanelViewContextUpdated, OnTopViewContextUpdated),
                _eventBusService.Subscribe<GameSession>(GameEventSource.General, GeneralEventName.GameSessionReady, OnGameSessionReady),
                _eventBusService.SubscribeSimple(GameEventSource.FeaturePromoPopup, FeaturePromoPopupEvents.FeaturePromoPopupRegisterSkuRequest, OnFeaturePromoPopupRequestSku)
            };
        }

        private void OnGameSessionReady(GameSession gameSession)
        {
            Log.Info("OnGameSessionReady");
            TryToCreateIndicationController();
            // The view controller does not need the top-panel container, so it is requested as
            // soon as the session is ready.
            CreateViewController();
        }

        private void OnTopPanelInitialized(Dictionary<string, ContainerNode> containersList)
        {
            Log.Info("OnTopPanelInitialized");
            // Only the SecondCurrencyModule entry of the top panel's containers is used.
            if (containersList.ContainsKey("SecondCurrencyModule"))
            {
                _indicationContainer = containersList["SecondCurrencyModule"];
                // Storing the container first lets a later GameSessionReady create the indicator
                // if the segment check fails now.
                TryToCreateIndicationController();
            }
            else
            {
                Log.Warn(SF.Common.Logging.LogCategory.Feature, "Cannot find top panel indication container for feature SecondCurrencyModule");
            }
        }

        private void OnTopPanelDeinitialized()
        {
            // With no indicator there is nothing to remove, but the container is still cleared so
            // a stale node is not reused.
            if (_secondCurrencyBalanceController == null)
            {
                Log.Warn("Controller is null");
                _indicationContainer = null;
                return;
            }
            
            // Clearing the field after removal lets the next TopPanelInitialized create a fresh
            // indicator.
            RemoveController(_secondCurrencyBalanceController);
            _secondCurrencyBalanceController = null;
            _indicationContainer = null;
        }

        private void OnTopViewContextUpdated(IViewContext viewContext)
        {
            // Updates this controller's context and forwards the same context to the indicator,
            // which received the previous one when it was created.
            SetViewContext(viewContext);
            SetBalanceContext(viewContext);
        }

        private void SetBalanceContext(IViewContext viewContext)
        {
            if (_secondCurrencyBalanceController == null)
            {
                Log.Warn("Controller is null");
                return;
            }
            
            _secondCurrencyBalanceController.SetViewContext(viewContext);
        }

        /// <summary>
        /// Try to create second currency balance controller if both feature and top panel are ready.
        /// </summary>
        private void TryToCreateIndicationController()
        {
            // Example: if TopPanelInitialized arrives while the segment is disabled, nothing is
            // created; a later GameSessionReady repeats the check with the container already
            // stored.
            if (_featureProvider != null && _featureProvider.IsSegmentIdEnabled(Segmentation.API.GameFeature.SlotoBucks) &&
                _indicationContainer != null && _secondCurrencyBalanceController == null)
            {
                Log.Info("Creating SecondCurrencyBalanceController");
                void Create()
                {
                    // Rechecked when the deferred call runs, because in between the controller may
                    // have been disposed, the panel deinitialized or another Create already run.
                    if (this.IsControllerAlive && _secondCurrencyBalanceController == null && _indicationContainer != null)
                    {
                        _secondCurrencyBalanceController = _controllerFactory.CreateEx<SecondCurrencyBalanceController>(_indicationContainer).Build();
                        _secondCurrencyBalanceController.SetViewContext(this.ViewContext);
                        this.AddController(_secondCurrencyBalanceController);
                    }
                }

                // Creation is handed to MarshalAsync instead of running inside the event handler.
                _threadEnvironment.MarshalAsync(Create);
            }
        }

        private void CreateViewController()
        {
            Log.Info("Creating SecondCurrencyViewController");
            void Create()
            {
                if (this.IsControllerAlive)
                {
                    _secondCurrencyViewController = _controllerFactory.CreateEx<SecondCurrencyViewController>().Build();
                    _secondCurrencyViewController.SetViewContext(this.ViewContext);
                    this.AddController(_secondCurrencyViewController);
                }
            }

            _threadEnvironment.MarshalAsync(Create);
        }

        private void OnFeaturePromoPopupRequestSku()
        {
            // Answers the promo popup's request by publishing the SlotoBucksSync SKU on the same
            // event source.
            _eventBusService.Publish(GameEventSource.FeaturePromoPopup, FeaturePromoPopupEvents.FeaturePromoPopupRegisterSku, SF.Common.Model.SkuId.SlotoBucksSync);
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // Subscriptions are dropped before the children are removed, so incoming events no
            // longer reach the handlers during teardown.
            _eventBusSubscriptions.DisposeAll();

            if (_secondCurrencyBalanceController != null)
            {
                this.RemoveController(_secondCurrencyBalanceController);
            }

            if (_secondCurrencyViewController != null)
            {
                this.RemoveController(_secondCurrencyViewController);
            }
            
            _secondCurrencyBalanceController = null;
            _secondCurrencyViewController = null;
            _indicationContainer = null;
        }
    }
}
