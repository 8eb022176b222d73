/*
 * Drives the doors-game widget for one machine screen. OnStart waits for the widget assets, then
 * fetches the doors progress record, and only if both succeed does it build, register and
 * subscribe the view. After that, progress messages move the bar, extra-pick messages update the
 * ticket counter, and a game becomes ready when the service reports it or the stored status is
 * IS_READY. A ready game opens automatically only once the slot-activity event reports no
 * activity. A click can also open it. Each async step rechecks IsControllerAlive because the
 * controller may be stopped while awaiting.
 */
using System;
using System.Threading.Tasks;
using Core;
using EventBus;
using Monosyne;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.UI.ModelView.V3;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.DoorsGame.Command;
using BRITEVEX.EventBusExtensions.Slots;
using BRITEVEX.PickGame.API.Enum;
using BRITEVEX.PickGame.API.Model;
using BRITEVEX.PickGame.API.Service;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Widgets.API;
using XLog;

namespace BRITEVEX.DoorsGame.Widget
{
	public class DoorsGameWidgetController : UIControllerBase
	{
		private const int ProgressCompleted = 1;

		private static readonly Logger Log = LogManager.Default.GetLogger("DoorsGameWidgetController");

		private readonly IPickGameMessagingService _pickGameMessagingService;

		private readonly IPickGameProgressService _pickGameProgressService;

		private readonly IEventBusSubscriber _eventBusSubscriber;

		private readonly DoorsGameSettings _settings;

		private readonly IRemoteAssetsHandler _assetsHandler;

		private readonly ICommandFactory _commandFactory;

		private DoorsGameWidgetView _widgetView;

		private DoorsGameWidgetModel _widgetModel;

		private IWidgetRegistrator _widgetRegistrator;

		/// <summary>
		/// Starts as Empty rather than null, so the Guid comparison in OnProgressUpdated never
		/// finds a match before the first successful refresh.
		/// </summary>
		private PickGameProgressInfoModel _progressInfoModel = PickGameProgressInfoModel.Empty;

		private IDisposable _subscription;

		/// <summary>
		/// Set when a game becomes available and cleared when OpenGame starts. Together with
		/// _isNoSlotActivity it gates auto-open.
		/// </summary>
		private bool _isDoorsGameReadyForAutoOpen;

		private bool _isFeatureRunning;

		private bool _isNoSlotActivity;

		public DoorsGameWidgetController(IUIFactory uiFactory, IOverlayFactory overlayFactory, IPickGameMessagingService pickGameMessagingService, IPickGameProgressService pickGameProgressService, IEventBusSubscriber eventBusSubscriber, DoorsGameSettings settings, IRemoteAssetsHandler assetsHandler, ICommandFactory commandFactory)
			: base(uiFactory, overlayFactory)
		{
            _pickGameMessagingService    = pickGameMessagingService;
		    _pickGameProgressService     = pickGameProgressService;
		    _eventBusSubscriber          = eventBusSubscriber;
		    _settings                    = settings;
		    _assetsHandler               = assetsHandler;
		    _commandFactory              = commandFactory;
		}

		protected override void OnInitialize()
		{
		}
		
		protected override async void OnStart()
		{
			bool assetsLoaded = await _assetsHandler.RequestAndWait("doors_game_widget", StopToken);
			if (!IsControllerAlive)
			{
				return;
			}
			if (!assetsLoaded)
			{
				Log.Error(LogCategory.Feature, "DoorsGameWidgetController: Resources not loaded");
				return;
			}
			bool progressModelRefreshed = await RefreshProgressModel();
			if (!IsControllerAlive || !progressModelRefreshed)
			{
				return;
			}
			CreateDoorsGameWidget();
		}

		/// <summary>
		/// Must be called before OnStart reaches CreateDoorsGameWidget, because registration and
		/// unregistration use this field without a null check.
		/// </summary>
		public DoorsGameWidgetController WithWidgetRegistrator(IWidgetRegistrator widgetRegistrator)
		{
			_widgetRegistrator = widgetRegistrator;
			return this;
		}

		private async Task<bool> RefreshProgressModel()
		{
			_progressInfoModel = await _pickGameProgressService.GetPickGameProgressInfo(PickGameType.DOORS_GAME);
			if (!IsControllerAlive)
			{
				return false;
			}
			// An Empty result means there is no doors game to show, so the caller stops and no
			// widget is created or refreshed.
			if (_progressInfoModel == PickGameProgressInfoModel.Empty)
			{
				Log.Info(LogCategory.Feature, "DoorsGameWidgetController: No active doors games in storage!");
				return false;
			}
			return true;
		}

		/// <summary>
		/// The model is built before the view, so the timer has a finish time as soon as the view
		/// starts updating. The later calls depend on this order: the view must be registered and
		/// hold progress before subscriptions can push updates, and recovery runs last so its
		/// completion animation starts from the current bar value.
		/// </summary>
		private async void CreateDoorsGameWidget()
		{
			_widgetModel = new DoorsGameWidgetModel(_progressInfoModel.FinishTime);
			_widgetView = await UIFactory.CreateAndInitializeAsync<DoorsGameWidgetView>(StopToken);
			if (!IsControllerAlive)
			{
				return;
			}
			_widgetRegistrator.RegisterWidget<DoorsGameWidgetModel, DoorsGameWidgetView>(_widgetView, _widgetModel);
			ShowNotificationOnEnterMachine();
			SetCurrentProgress();
			SubscribeOnEvents();
			RunRecoveryIfAvailable();
		}

		/// <summary>
		/// Covers the case where the game was already ready before this controller subscribed,
		/// which means no PickGameAvailableAction message would arrive.
		/// </summary>
		private void RunRecoveryIfAvailable()
		{
			if (_progressInfoModel.Status == ProgressStatus.IS_READY)
			{
				OnPickGameAvailable();
			}
		}

		private void SetCurrentProgress()
		{
			// A ready game shows a full bar regardless of CurrentProgress. For example, IS_READY
			// with CurrentProgress 0.4 displays 1.
			float progress = ((_progressInfoModel.Status == ProgressStatus.IS_READY) ? 1f : _progressInfoModel.CurrentProgress);
			_widgetView.SetProgressImmediately(progress);
			_widgetView.SetPicksAmount(_progressInfoModel.ExtraPicksAmount);
		}

		private void ShowNotificationOnEnterMachine()
		{
			// Shown at most once per settings instance, so re-entering a machine later does not
			// repeat the notification.
			if (!_settings.IsMachineNotificationShown)
			{
				_widgetView.ShowNotification();
				_settings.MachineNotificationShown();
			}
		}

		private void SubscribeOnEvents()
		{
            _widgetView.WidgetClicked += OpenGame;
			_widgetView.DoorsGameTimedOut += RemoveDoorsGameWidget;
			_pickGameMessagingService.ProgressUpdatedAction += OnProgressUpdated;
			_pickGameMessagingService.PickGameAvailableAction += OnPickGameAvailable;
			_pickGameMessagingService.ExtraPicksAddedAction += OnTicketsAdded;
			// Slot activity updates arrive through the event bus rather than the messaging
			// service, so they are released separately through _subscription.
			_subscription = _eventBusSubscriber.Subscribe<SlotActivityContext>("BRITEVEX.Machines:SlotActivities", "SlotActivitiesUpdated", HandleSlotActivitiesEvent);
		}

		private void OnTicketsAdded(PickGameExtraPicksAddedMessageModel extraPicksAddedModel)
		{
			if (extraPicksAddedModel.GameType == PickGameType.DOORS_GAME)
			{
				_widgetView.SetPicksAmount(extraPicksAddedModel.PicksAmount);
			}
		}
		
		private void HandleSlotActivitiesEvent(SlotActivityContext context)
		{
			_isNoSlotActivity = context.NoSlotActivity;
			TryOpenGame();
		}

		private async void OnPickGameAvailable()
		{
			_isDoorsGameReadyForAutoOpen = true;
			await _widgetView.CompleteProgress(1f);
			if (!IsControllerAlive)
			{
				return;
			}
			TryOpenGame();
		}

		private void TryOpenGame()
		{
			// Both conditions are needed. If the game becomes ready while slots are active, it
			// waits for the next activity event that reports no activity. If no activity is
			// reported first, it waits for readiness.
			if (_isDoorsGameReadyForAutoOpen && _isNoSlotActivity)
			{
				OpenGame();
			}
		}

		private async void OpenGame()
		{
			// Prevents a click or an auto-open from starting a second game while one runs. It also
			// waits for any bar animation to finish, and the click is dropped rather than queued.
			if (_isFeatureRunning || _widgetView.IsAnimationRunning)
			{
				return;
			}
			_isFeatureRunning = true;
			// Cleared before the command runs, so an activity event fired during the game cannot
			// reopen it.
			_isDoorsGameReadyForAutoOpen = false;
            await _commandFactory.Get<DoorsGameStartCommand>().Execute(this);
            if (!IsControllerAlive)
            {
                return;
            }
            // After the game ends, the progress record is fetched again so the bar reflects the
            // new cycle. If no record is left, the bar is not touched.
            bool progressModelRefreshed = await RefreshProgressModel();
            if (IsControllerAlive && progressModelRefreshed)
            {
                SetCurrentProgress();
            }
			// Not reached if the controller died during the command or refresh; the early return
			// leaves the flag set.
			_isFeatureRunning = false;
		}

		private void OnProgressUpdated(PickGameProgressMessageModel model)
		{
			// Messages for another game instance are ignored by comparing the Guid with the stored
			// record.
			if (model.Guid != _progressInfoModel?.Guid)
			{
				Log.Info(LogCategory.Feature, "DoorsGameWidgetController: wrong progress received!");
				return;
			}
			// Progress is passed as a fraction of the target. For example, Progress 3 with Target
			// 10 gives 0.3. The view only moves the bar forward.
			float newProgress = (float)(model.Progress / model.Target);
			_widgetView.UpdateProgress(newProgress);
		}

		private void RemoveDoorsGameWidget()
		{
			// Called when the view's timer runs out; it unregisters the widget by its model.
			_widgetRegistrator.UnregisterWidget(_widgetModel);
		}

		protected override void OnStop()
		{
		}

		protected override void OnDispose()
		{
			// Removing handlers that were never added is harmless in C#, so this is also safe when
			// OnStart stopped before subscribing. View handlers are removed only if the view was
			// created.
			_subscription?.Dispose();
			_pickGameMessagingService.ProgressUpdatedAction -= OnProgressUpdated;
			_pickGameMessagingService.PickGameAvailableAction -= OnPickGameAvailable;
			_pickGameMessagingService.ExtraPicksAddedAction -= OnTicketsAdded;
			if (_widgetView != null)
			{
                _widgetView.WidgetClicked -= OpenGame;
				_widgetView.DoorsGameTimedOut -= RemoveDoorsGameWidget;
				_widgetView.Dispose();
			}
		}
	}
}
