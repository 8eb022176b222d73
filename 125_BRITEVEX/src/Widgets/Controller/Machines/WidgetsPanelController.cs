/*
 * Shows the widgets left-side panel for one machine in stages. OnStart first waits for the
 * "widgets" remote assets, then fetches the widget info model, then creates the panel view and its
 * scroll. After that it publishes a request for widget content. The panel is reported Ready only
 * when the scroll presenter registers its first widget, and it is deactivated when the last widget
 * is unregistered. OnDispose undoes the event subscriptions and panel handlers, but only if the
 * assets had loaded.
 */
using System;
using System.Linq;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using Monosyne.Threading;
using SF.Common.Logging;
using SF.Common.View;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.LeftSideBar;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Widgets.API;
using BRITEVEX.Widgets.Model;
using BRITEVEX.Widgets.Service;
using BRITEVEX.Widgets.View;
using BRITEVEX.Widgets.View.Machines;
using XLog;
using Monosyne.Components;
using BRITEVEX.Games.API.Games;

namespace BRITEVEX.Widgets.Controller.Machines
{
    public class WidgetsPanelController : LeftPanelFeatureController
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(WidgetsPanelController));
        
        private readonly IEventBusService _eventBusService;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IWidgetsService _widgetsService;
        private readonly SlotomaniaAnalytics _analytics;
        private readonly IGamesProvider _gamesProvider;
        private readonly IThreadEnvironment _threadEnvironment;
        
        /// <summary>
        /// Also gates OnDispose: when the assets never loaded, no subscriptions or panel exist, so
        /// dispose returns at once.
        /// </summary>
        private bool _assetsLoaded;
        private WidgetsPanelView _panel;
        private int _machineId;
        private WidgetsInfoModel _widgetsInfoModel;
        /// <summary>
        /// Holds the two event-bus subscriptions made in CreateWidgetsPanel; OnDispose disposes
        /// them together.
        /// </summary>
        private IDisposable[] _widgetTouchableAreaChangesSubscription;

        public override ILeftSidePanel Panel => _panel;
        public override bool HasFastInitialization => true;
        /// <summary>
        /// Starts with an empty delegate, so raising it with no subscribers does not throw. It
        /// fires once with the panel's initial offset and after that relays the panel's
        /// WidthChanged.
        /// </summary>
        public event Action<float> OnPanelWidthChanged = delegate { };
        private WidgetsScrollPresenter _widgetsScrollPresenter;

        public WidgetsPanelController(IUIFactory uiFactory,
                                     IOverlayFactory overlayFactory,
                                     IEventBusService eventBusService,
                                     IRemoteAssetsHandler assetsHandler,
                                     WidgetsScrollPresenter widgetsScrollPresenter,
                                     IWidgetsService widgetsService,
                                     SlotomaniaAnalytics analytics,
                                     IGamesProvider gamesProvider,
                                     IThreadEnvironment threadEnvironment)
            : base(uiFactory, overlayFactory)
        {
            _eventBusService = eventBusService;
            _assetsHandler = assetsHandler;
            _widgetsScrollPresenter = widgetsScrollPresenter;
            _widgetsService = widgetsService;
            _analytics = analytics;
            _gamesProvider = gamesProvider;
            _threadEnvironment = threadEnvironment;
        }
        
        /// <summary>
        /// A fluent setter used by WidgetActivationController before Build. PublishEvents later
        /// uses this id to look up the game, so it must be set before OnStart.
        /// </summary>
        public WidgetsPanelController WithMachineId(int machineId)
        {
            _machineId = machineId;
            return this;
        }
        
        protected override void OnInitialize() { }

        /// <summary>
        /// After each await the controller may already be stopped or disposed, so IsControllerAlive
        /// is checked and the method quietly returns. A failed asset load or an Empty model is
        /// logged and reported through NotReady.
        /// </summary>
        protected override async void OnStart()
        {
            // Stops a second start from building a second panel once one exists.
            if (_panel != null)
                return;

            // StopToken lets the asset wait end when the controller stops.
            _assetsLoaded = await _assetsHandler.RequestAndWait("widgets", StopToken);
            if (!IsControllerAlive)
                return;
            
            if (!_assetsLoaded)
            {
                Log.Error(LogCategory.Feature, "WidgetsPanelController: Resources not loaded");
                NotReady();
                return;
            }

            _widgetsInfoModel = await _widgetsService.GetWidgets();
            if (!IsControllerAlive)
                return;
            
            // A reference comparison against the shared sentinel the model builder returns for
            // invalid responses; any other model instance passes.
            if (_widgetsInfoModel == WidgetsInfoModel.Empty)
            {
                Log.Error(LogCategory.Feature, "WidgetsPanelController: WidgetsInfoModel is Empty");
                NotReady();
                return;
            }

            // The panel and scroll must exist first, because the published content request carries
            // the scroll presenter that content is added to.
            CreateWidgetsPanel();
            PublishEvents();
        }
        
        private void PublishEvents()
        {
            // The types come from the dictionary keys in enumeration order, not in priority order.
            var widgetTypes = _widgetsInfoModel.WidgetsPriorities.Keys.ToArray();
            // Machines that are adventure rooms use the ADVENTURE flow; every other machine uses
            // MAIN.
            var widgetFlow = _gamesProvider.GamesRepository.GetById(_machineId).IsAdventureRoom
                ? WidgetFlow.ADVENTURE
                : WidgetFlow.MAIN;
            
            _eventBusService.Publish(
                "Widgets", "GetWidgetContent",
                new GetWidgetRequest(ViewContext, _widgetsScrollPresenter, widgetTypes, widgetFlow, _machineId));

            // The server's forced panel gets top priority only when one is set and the machine is
            // not an adventure room.
            if (_widgetsInfoModel.ForcedPanelType != LeftPanelType.None && widgetFlow != WidgetFlow.ADVENTURE)
            {
                _eventBusService.Publish(
                    "BRITEVEX.Machines:LeftSidePanel",
                    "SetHighestPriorityForLeftSidePanel",
                    _widgetsInfoModel.ForcedPanelType);
            }
        }
        
        private void CreateWidgetsPanel()
        {
            // The activation event lists the widget types sorted by priority and is logged before
            // the view is created.
            _analytics
                .LogEvent(_analytics.CreateEventBuilder(ES.WidgetsPanelActivatedEvent(GetSortedWidgetTypesList()))
                                    .ApplyFunnel("widgets")
                                    .Build());
            
            _panel = UIFactory.CreateAndInitialize<WidgetsPanelView>();
            
            // The current offset is pushed once before subscribing, so listeners get a width even
            // if it never changes.
            OnPanelWidthChanged(_panel.Offset);
            _panel.WidthChanged += OnPanelWidthChanged;
            _panel.WidgetPanelStateChanged += LogWidgetPanelStateChanged;
            _widgetsScrollPresenter.CreateAndAddScroll(_panel.ScrollArea, _widgetsInfoModel, _panel.ShowMe);
            // Ready is signalled only from these handlers, so the panel stays not ready until the
            // presenter registers its first widget.
            _widgetsScrollPresenter.FirstWidgetRegistered += OnFirstRegistered;
            _widgetsScrollPresenter.LastWidgetUnregistered += OnLastUnregistered;
            SubscribeOnChangeWidgetTouchableAreaRequest();
        }
        
        private void SubscribeOnChangeWidgetTouchableAreaRequest()
        {
            _widgetTouchableAreaChangesSubscription = new[]
            {
                _eventBusService.Subscribe<int>("Widgets", "ChangeWidgetTouchableAreaWidth",
                    OnChangeWidgetTouchableAreaRequest),
                _eventBusService.SubscribeSimple("Widgets", "SetDefaultWidgetTouchableAreaWidth",
                    OnSetDefaultWidgetTouchableArea),
            };
        }
        
        private void OnSetDefaultWidgetTouchableArea()
        {
            _widgetsScrollPresenter.SetDefaultTouchableArea();
        }

        private void OnChangeWidgetTouchableAreaRequest(int width)
        {
            _widgetsScrollPresenter.ChangeWidgetTouchableAreaWidth(width);
        }

        private string GetSortedWidgetTypesList()
        {
            // Sorts the pairs by priority value, ascending. For example, {A:2, B:0, C:1} gives "B,
            // C, A". OrderBy is stable, so tied priorities keep the dictionary's order.
            return string.Join(", ", _widgetsInfoModel.WidgetsPriorities.ToList().OrderBy(p=>p.Value).Select(p=>p.Key.ToString()));
        }
        
        private void LogWidgetPanelStateChanged(WidgetPanelState panelState)
        {
            _analytics
                .LogEvent(_analytics.CreateEventBuilder(ES.WidgetPanelStateChangedEvent(panelState.ToString()))
                                    .ApplyFunnel("widgets")
                                    .Build());
        }

        private void OnFirstRegistered()
        {
            Ready(_panel);
        }

        /// <summary>
        /// The panel is only deactivated here; it is disposed in OnDispose.
        /// </summary>
        private void OnLastUnregistered()
        {
            _panel.Deactivate();
        }

        protected override void OnStop() { }

        /// <summary>
        /// Announces WidgetContentReleased first. It then detaches from the presenter before
        /// dropping the reference to it, and detaches the panel's handlers before disposing the
        /// panel.
        /// </summary>
        protected override void OnDispose()
        {
            if (!_assetsLoaded)
                return;
            
            _eventBusService.PublishSimple(
                "Widgets", "WidgetContentReleased");
            
            _widgetTouchableAreaChangesSubscription.DisposeAll();

            _widgetsScrollPresenter.FirstWidgetRegistered -= OnFirstRegistered;
            _widgetsScrollPresenter.LastWidgetUnregistered -= OnLastUnregistered;
            _widgetsScrollPresenter = null;
            if (_panel != null)
            {
                _panel.WidthChanged -= OnPanelWidthChanged;
                _panel.WidgetPanelStateChanged -= LogWidgetPanelStateChanged;
                _panel.Dispose();
                _panel = null;
            }
        }

        /// <summary>
        /// Loading and unloading need no work for this panel.
        /// </summary>
        public override void Load() { }
        public override void Unload() { }
    }
}
