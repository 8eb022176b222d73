/*
 * Drives the Level Map widget: a widget-content request that lists WidgetType.LevelMap starts
 * SetupWidget, which fetches user progress, builds the presenter through
 * LevelMapPrepareWidgetCommand and registers its view with the requester's registrator. Progress
 * and milestone events from ILevelMapService are forwarded to that presenter, while its clicks,
 * tooltips and completion become event-bus messages. A milestone-finalization flag, set when a
 * milestone is achieved and cleared when the Level Map popup closes, blocks updates in between.
 * Service events are attached in the constructor and detached in OnStop; bus subscriptions are
 * made in OnInitialize and disposed in OnDispose or when the map becomes unavailable.
 */
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using SF.Common.Controllers.Infra.Cancellable;
using Service;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.LevelMap.API;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.Service;
using BRITEVEX.Widgets.API;
using System;
using System.Linq;
using System.Threading.Tasks;
using XLog;

namespace BRITEVEX.LevelMap.Widget
{
    public class LevelMapWidgetController : ControllerCancellableBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(LevelMapWidgetController));

        private readonly IEventBusService _eventBusService;
        private readonly ICommandFactory _commandFactory;
        private readonly ILevelMapService _levelMapService;
        /// <summary>
        /// Created in OnInitialize; disposed in OnDispose and also when the map reports itself
        /// unavailable.
        /// </summary>
        private IDisposable[] _subscriptions;

        /// <summary>
        /// Taken from the latest GetWidgetRequest; stays null until one arrives, so each unregister
        /// is guarded.
        /// </summary>
        private IWidgetRegistrator _widgetRegistrator;
        /// <summary>
        /// One model instance is reused for every register and unregister call, so the registrator
        /// always sees the same object.
        /// </summary>
        private readonly LevelMapWidgetModel _widgetModel = new LevelMapWidgetModel();
        private LevelMapWidgetPresenter _widgetPresenter;
        /// <summary>
        /// True from an accepted milestone achievement until the Level Map popup closes; while set,
        /// both progress updates and further milestone finalizations are ignored.
        /// </summary>
        private bool _isMilestoneFinalizationInProcess;

        public LevelMapWidgetController(IEventBusService eventBusService,
            ICommandFactory commandFactory,
            ILevelMapService levelMapService)
        {
            _eventBusService = eventBusService;
            _commandFactory = commandFactory;
            _levelMapService = levelMapService;

            // Attached here, before OnInitialize, and detached only in OnStop; events that arrive
            // before the widget exists are dropped by the null presenter checks.
            _levelMapService.MilestoneAchievedEvent += OnMilestoneAchieved;
            _levelMapService.ProgressUpdatedEvent += OnProgressUpdated;
        }

        protected override void OnInitialize()
        {
            _subscriptions = new[]
            {
                _eventBusService
                    .Subscribe<GetWidgetRequest>("Widgets", "GetWidgetContent", OnGetWidgetRequest,
                        p => p.WidgetTypes.Contains(WidgetType.LevelMap)),
                _eventBusService.SubscribeSimple("Widgets", "WidgetContentReleased", CleanWidget),
                _eventBusService.SubscribeSimple("LevelMap", "LevelMapPopupClosed",
                    OnLevelMapPopupClosed),
                _eventBusService.Subscribe<bool>("LevelMap", "LevelMapAvailabilityChanged",
                    OnLevelMapAvailabilityChanged)
            };
        }

        protected override Task OnCancellableStart()
        {
            return Task.CompletedTask;
        }

        private void OnLevelMapAvailabilityChanged(bool isAvailable)
        {
            // Only a false value acts; after unregistering, disposing the subscriptions stops
            // further widget requests, releases, popup-closed and availability notifications.
            if (!isAvailable)
            {
                _widgetRegistrator?.UnregisterWidget(_widgetModel);
                _subscriptions.DisposeAll();
            }
        }

        private void OnProgressUpdated(LevelMapUserProgressModel model)
        {
            Log.Info($"Progress updated for milestone on level {model.NextMilestoneLevel}");

            // Example: a milestone at level 20 is achieved and sets the flag, so a following
            // progress update for level 25 is skipped until the popup closes and fresh data is
            // loaded.
            if (_isMilestoneFinalizationInProcess)
            {
                Log.Info("Can not update progress bar! Milestone finalization in process!");
                return;
            }

            if (_widgetPresenter == null)
            {
                Log.Info("Can not update progress bar! Widget is not ready yet!");
                return;
            }

            _widgetPresenter.UpdateProgress(model);
        }

        private void OnMilestoneAchieved(LevelMapMilestoneAchievedModel model)
        {
            Log.Info($"Milestone on level {model.MilestoneLevel} achieved");

            if (_isMilestoneFinalizationInProcess)
            {
                Log.Info("Can not update progress bar! Milestone finalisation in process!");
                return;
            }

            if (_widgetPresenter == null)
            {
                Log.Info("Can not update progress bar! Widget is not ready yet!");
                return;
            }

            // Set only after both checks pass, so a milestone reported before the presenter exists
            // does not block later updates.
            _isMilestoneFinalizationInProcess = true;

            _widgetPresenter.FinalizeProgress(model);
        }

        private void OnLevelMapPopupClosed()
        {
            // The flag is cleared as soon as the fetch is started, not when it finishes;
            // SetNewMilestoneData then applies the new milestone and may show its tooltip.
            CancelableCall(async () =>
            {
                var progressModel = await _levelMapService.GetUserProgress();

                // Guards against applying data after the controller has stopped while
                // GetUserProgress was pending.
                if (IsControllerAlive)
                    _widgetPresenter.SetNewMilestoneData(progressModel);
            });
            _isMilestoneFinalizationInProcess = false;
        }

        private void OnGetWidgetRequest(GetWidgetRequest request)
        {
            // Stored before setup starts so CleanWidget and availability changes can unregister
            // through the same registrator.
            _widgetRegistrator = request.WidgetRegistrator;

            CancelableCall(SetupWidget);
        }

        private async Task SetupWidget()
        {
            var progressModel = await _levelMapService.GetUserProgress();

            // Empty progress means there is nothing to show, so no presenter is created and
            // nothing is registered.
            if (progressModel == LevelMapUserProgressModel.Empty)
            {
                Log.Info("Level Map widget progress is Empty!");
                return;
            }
            
            _widgetPresenter = await CancelableCall(() => _commandFactory.Get<LevelMapPrepareWidgetCommand>().Execute(StopToken));

            if (_widgetPresenter == null)
            {
                Log.Info("Level Map widget presenter is null");
                return;
            }

            // Data is set before registration so the view shows the right bar and target level
            // when it is added; OnWidgetAdded then runs the first tooltip check.
            _widgetPresenter.SetData(progressModel);
            _widgetRegistrator.RegisterWidget<LevelMapWidgetModel, LevelMapWidgetView>(_widgetPresenter.WidgetView as LevelMapWidgetView, _widgetModel);
            _widgetPresenter.WidgetClicked += OnWidgetClicked;
            _widgetPresenter.TooltipShown += OnTooltipShown;
            _widgetPresenter.TooltipHidden += OnTooltipHidden;
            _widgetPresenter.ProgressCompleted += OnProgressCompleted;
            _widgetPresenter.OnWidgetAdded();

            // A bar already at 100 or more when the widget is set up means a milestone finished
            // earlier, so the map is opened with the Restore source.
            CheckForRestoring(progressModel.BarProgress);
        }

        private void OnProgressCompleted()
        {
            _eventBusService.Publish("LevelMap", "OpenLevelMap", LevelMapOpenSource.Complete);
        }

        private void CheckForRestoring(float barProgress)
        {
            if (barProgress >= 100)
            {
                _eventBusService.Publish("LevelMap", "OpenLevelMap", LevelMapOpenSource.Restore);
            }
        }

        private void OnTooltipHidden()
        {
            _eventBusService.PublishSimple("Widgets", "SetDefaultWidgetTouchableAreaWidth");
        }

        private void OnTooltipShown(int maxWidth)
        {
            _eventBusService.Publish("Widgets", "ChangeWidgetTouchableAreaWidth", maxWidth);
        }

        private void OnWidgetClicked()
        {
            _eventBusService.Publish("LevelMap", "OpenLevelMap", LevelMapOpenSource.Widget);
        }

        /// <summary>
        /// Runs on WidgetContentReleased; unregisters the model but keeps the presenter and its
        /// handlers, which are detached only in OnStop.
        /// </summary>
        private void CleanWidget()
        {
            if (_widgetRegistrator != null)
            {
                _widgetRegistrator.UnregisterWidget(_widgetModel);
            }
        }
        
        protected override void OnStop()
        {
            // The presenter is never created when setup returns early, hence the null check.
            if (_widgetPresenter != null)
            {
                _widgetPresenter.WidgetClicked -= OnWidgetClicked;
                _widgetPresenter.TooltipShown -= OnTooltipShown;
                _widgetPresenter.TooltipHidden -= OnTooltipHidden;
                _widgetPresenter.ProgressCompleted -= OnProgressCompleted;
            }

            _levelMapService.MilestoneAchievedEvent -= OnMilestoneAchieved;
            _levelMapService.ProgressUpdatedEvent -= OnProgressUpdated;
        }

        protected override void OnDispose() => _subscriptions.DisposeAll();
    }
}
