/*
 * Subscribes at start to the widgets panel's content requests for the hidden-object type, to its
 * release notice, and to progress updates. On each request, it drops any widget already shown and
 * then loads the feature and the machine progress. It builds, fills and registers a new view and
 * model unless the controller stopped, no time is left or the progress is empty. The view's play,
 * hint and timeout events lead to the game-screen command, analytics and release. ReleaseWidget is
 * where the view is unhooked, its timer stopped and the model unregistered, and OnStop ends with
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.HiddenObject.Analytics;
using BRITEVEX.HiddenObject.Command;
using BRITEVEX.HiddenObject.Common;
using BRITEVEX.HiddenObject.Model;
using BRITEVEX.HiddenObject.Service;
using BRITEVEX.Widgets.API;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.View;

namespace BRITEVEX.HiddenObject.Widget
{
    /// <summary>
    /// The hidden-object widget in a machine's widgets panel: asked for by the panel ("Widgets"/"GetWidgetContent"),
    /// it shows the event's time, the machine's items collected (kept current by the progress messages) and the hints,
    /// opens the round on play and leaves the panel when the event's time is over.
    /// </summary>
    public class HiddenObjectWidgetController : ControllerBase
    {
        private readonly IEventBusService _eventBusService;
        private readonly UIFactory _uiFactory;
        private readonly IHiddenObjectService _hiddenObjectService;
        private readonly HiddenObjectProgressMessagingService _progressMessagingService;
        private readonly ICommandFactory _commandFactory;
        private readonly IHiddenObjectAnalytics _analytics;

        private IDisposable[] _subscriptions;
        private IWidgetRegistrator _widgetRegistrator;
        private HiddenObjectWidgetModel _widgetModel;
        private HiddenObjectWidgetView _widgetView;

        public HiddenObjectWidgetController(IEventBusService eventBusService, UIFactory uiFactory,
            IHiddenObjectService hiddenObjectService, HiddenObjectProgressMessagingService progressMessagingService,
            ICommandFactory commandFactory, IHiddenObjectAnalytics analytics)
        {
            _eventBusService = eventBusService;
            _uiFactory = uiFactory;
            _hiddenObjectService = hiddenObjectService;
            _progressMessagingService = progressMessagingService;
            _commandFactory = commandFactory;
            _analytics = analytics;
        }

        protected override void OnStart()
        {
            _subscriptions = new[]
            {
                _eventBusService.Subscribe<GetWidgetRequest>("Widgets", "GetWidgetContent", OnGetWidgetRequest,
                    r => r.WidgetTypes.Contains(WidgetType.HiddenObject)),
                _eventBusService.SubscribeSimple("Widgets", "WidgetContentReleased", ReleaseWidget)
            };
            _progressMessagingService.ProgressUpdated += OnProgressUpdated;
        }

        /// <summary>
        /// As async void, failures in the service calls are not seen by the publisher of the
        /// request. Releasing first drops the widget of any earlier request before the new one is
        /// loaded.
        /// </summary>
        private async void OnGetWidgetRequest(GetWidgetRequest request)
        {
            ReleaseWidget();
            // Kept even when no widget ends up shown, since ReleaseWidget unregisters through it
            // later.
            _widgetRegistrator = request.WidgetRegistrator;
            var feature = await _hiddenObjectService.GetFeatureModel();
            var progress = await _hiddenObjectService.GetMachineProgress();
            // No widget is shown when the feature has ended, when the progress is empty, or when
            // the controller stopped during the awaits.
            if (!IsControllerAlive || feature.TimeLeft <= TimeSpan.Zero || progress.IsEmpty)
                return;

            _widgetView = _uiFactory.CreateAndInitialize<HiddenObjectWidgetView>();
            // The end date is fixed once, from the current UTC time plus the time left; e.g. 2
            // hours left at request time ends 2 hours after now.
            _widgetModel = new HiddenObjectWidgetModel(WidgetType.HiddenObject, DateTime.UtcNow + feature.TimeLeft);
            // The first fill passes false as the second argument, while updates from
            // OnProgressUpdated leave it at its default.
            _widgetView.UpdateProgress(progress.ToCollectItems, false);
            _widgetView.UpdateHints(progress.Hints);
            _widgetView.PlayClicked += OnPlayClicked;
            _widgetView.HintClicked += OnHintClicked;
            // When the view's timer reports the event over, the widget takes itself out of the
            // panel.
            _widgetView.HiddenObjectTimedOut += ReleaseWidget;
            _widgetRegistrator.RegisterWidget<HiddenObjectWidgetModel, HiddenObjectWidgetView>(_widgetView, _widgetModel);
        }

        private void OnProgressUpdated(IReadOnlyCollection<HiddenObjectMachineItemModel> items)
        {
            // Ignored while no widget is shown.
            _widgetView?.UpdateProgress(items);
        }

        private async void OnPlayClicked()
        {
            await _commandFactory.Get<HiddenObjectShowGameScreenCommand>().Execute(this);
        }

        private void OnHintClicked()
        {
            _analytics.LogWidgetHintButtonClicked();
        }

        private void ReleaseWidget()
        {
            // Returns at once when no widget is shown, so the panel's release notice, the timeout
            // and OnStop can each call it in any order.
            if (_widgetView == null)
                return;
            _widgetView.PlayClicked -= OnPlayClicked;
            _widgetView.HintClicked -= OnHintClicked;
            _widgetView.HiddenObjectTimedOut -= ReleaseWidget;
            _widgetView.StopTimer();
            _widgetRegistrator?.UnregisterWidget(_widgetModel);
            _widgetView = null;
            _widgetModel = null;
        }

        protected override void OnStop()
        {
            _progressMessagingService.ProgressUpdated -= OnProgressUpdated;
            _subscriptions.DisposeAll();
            ReleaseWidget();
        }
    }
}
