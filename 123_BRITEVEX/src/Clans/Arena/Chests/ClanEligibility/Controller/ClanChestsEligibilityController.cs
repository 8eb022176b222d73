/*
 * Shows clan chest eligibility popups for messages queued in a message service. When the
 * controller starts, and on each new message, it loads remote assets and the user's clan statuses
 * in parallel. Once both are ready and the view context allows, it drains the message cache.
 * Outside a machine the cache is drained whenever the context can show a popup. Inside a machine
 * it is drained only when a slot activity update reports no activity. Each message becomes a modal
 * popup, one at a time, and only if the user's active clan matches the message. The reward button
 * runs a command that opens the reward page and then closes the popup.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using EventBus;
using Monosyne;
using Monosyne.Src.Utils;
using SF.Common.Controllers.Infra;
using SF.Common.GameState;
using SF.Common.View;
using SF.Common.View.Communication;
using BRITEVEX.Clans.API.Chests.ClanChestEligibility.Model;
using BRITEVEX.Clans.API.Chests.ClanChestEligibility.Service;
using BRITEVEX.Clans.API.Interfaces.Service;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Chests.ClanEligibility.UI;
using BRITEVEX.EventBusExtensions.Slots;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using XLog;

namespace BRITEVEX.Clans.Arena.Chests.ClanEligibility.Controller
{
	public class ClanChestsEligibilityController : UIControllerWithResultBase<Unit>
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClanChestsEligibilityController));

		private readonly IClanChestsEligibilityMessageService _clanChestsEligibilityMessageService;
		private readonly IClansService _clansService;
		private readonly IRemoteAssetsHandler _remoteAssetsHandler;
		private readonly IObservableViewContext _observableViewContext;
		private readonly IPresenterFactory _presenterFactory;
		private readonly IEventBusSubscriber _eventBusSubscriber;
		private readonly IPrepareAndOpenClanRewardCommand _openClanRewardPageCommand;
		private IDisposable _subscription;
		private Task<bool> _loadAssetsTask;
		private Task<UserClanStatusesModel> _prepareClanStatusTask;
		private ClanChestsEligibilityPresenter _presenter;

		public ClanChestsEligibilityController(IUIFactory uiFactory,
		                                       IOverlayFactory overlayFactory,
		                                       IClanChestsEligibilityMessageService clanChestsEligibilityMessageService,
		                                       IRemoteAssetsHandler remoteAssetsHandler,
		                                       IObservableViewContext observableViewContext,
		                                       IPresenterFactory presenterFactory,
		                                       IEventBusSubscriber eventBusSubscriber,
		                                       IClansService clansService,
		                                       IPrepareAndOpenClanRewardCommand openClanRewardPageCommand) : base(uiFactory, overlayFactory)
		{
			_clanChestsEligibilityMessageService = clanChestsEligibilityMessageService;
			_remoteAssetsHandler = remoteAssetsHandler;
			_observableViewContext = observableViewContext;
			_presenterFactory = presenterFactory;
			_eventBusSubscriber = eventBusSubscriber;
			_clansService = clansService;
			_openClanRewardPageCommand = openClanRewardPageCommand;
		}

		protected override void OnInitialize()
		{
		}

		protected override void OnStart()
		{
			Subscribe();
			
			// Messages that arrived before Start are not announced by ReceivedNewMessage, so they
			// are handled here.
			if (_clanChestsEligibilityMessageService.HasMessages) HandleMessage();
		}

		private void Subscribe()
		{
			_observableViewContext.ViewContextChanged += OnViewContextChanged;
			_clanChestsEligibilityMessageService.ReceivedNewMessage += HandleMessage;
			// Slot activity updates are the only path that drains the cache while the user is
			// inside a machine.
			_subscription = _eventBusSubscriber.Subscribe<SlotActivityContext>("BRITEVEX.Machines:SlotActivities", "SlotActivitiesUpdated", ProcessSlotActivity);
		}

		/// <summary>
		/// Load failures are logged and the messages stay cached for the next trigger. The
		/// controller may have stopped during the await, so liveness is checked again.
		/// </summary>
		private async void HandleMessage()
		{
			try
			{
				await Task.WhenAll(LoadAssets(), PrepareData());
			}
			catch (Exception e)
			{
				Log.Error($"Clan eligibility assets or clan status could not be loaded: {e}");
				return;
			}

			if (!IsControllerAlive)
				return;

			// Inside a machine this returns, and ProcessSlotActivity drains the cache later.
			if (!CanShowPopupOutsideMachine())
				return;

			await ProcessEventsCache();
		}

		private async Task ProcessEventsCache()
		{
			// Other triggers can arrive before loading finishes; they return without touching the
			// cache.
			if (!IsAssetsLoaded || !IsDataPrepared)
				return;

			// The cache is taken and cleared up front, so a drain running during an awaited popup
			// only sees messages added after this point.
			var cache = _clanChestsEligibilityMessageService.GetAndClearMessageCache();

			Log.Info($"ProcessEventsCache starting. Cache length = {cache.Length} ");

			foreach (var messageModel in cache)
			{
				// If the controller stops mid-loop, each remaining message goes back into the
				// cache so it is not lost.
				if (!IsControllerAlive)
				{
					Log.Warn($"{nameof(IsControllerAlive)} = {IsControllerAlive}.");
					_clanChestsEligibilityMessageService.AddMessageToCache(messageModel);
				}
				else if (!IsInSameClan(messageModel))
				{
					Log.Warn("Clan Eligibility popup is not shown, because user not in the same clan.");
				}
				else
				{
					Guard.EnsureThread(Guard.ThreadType.Main, "");
					// Awaiting the modal means the next message is shown only after the current
					// popup is closed.
					await PrepareAndShowPopup(messageModel);
				}
			}
		}

		private bool IsInSameClan(ClanChestsEligibilityModel model)
		{
			var clanStatus = _prepareClanStatusTask.Result;
			if (!IsDataPrepared)
			{
				return false;
			}

			// For example, with active clan 9 and a message for clan 7, this returns false and the
			// caller drops the message.
			var activeClanId = clanStatus.GetActiveUserClan().ClanId;
			if (activeClanId != model.ClanId)
			{
				Log.Warn($"User not is in the same clan. Active user clan {activeClanId} != {model.ClanId}.");
				return false;
			}

			return true;
		}

		private async void ProcessSlotActivity(SlotActivityContext context)
		{
			if (CanShowPopupInsideMachine(context))
				await ProcessEventsCache();
		}

		private async Task PrepareAndShowPopup(ClanChestsEligibilityModel model)
		{
			// The using block disposes the popup after the modal ends and on the early returns.
			using (var popup = await UIFactory.CreateAndInitializeAsync<ClanChestsEligibilityPopup>(StopToken))
			{
				if (!IsControllerAlive || popup == null)
					return;
				
				// The presenter is kept in a field so OpenRewardPage and Unsubscribe can reach the
				// current popup's presenter; each new popup replaces it.
				_presenter = _presenterFactory.CreateWithParam<ClanChestsEligibilityPresenter, IClanChestsEligibilityPopup, ClanChestsEligibilityModel>(popup, model);
				_presenter.EnableRewardButton();
				_presenter.GoToRewardClicked += OpenRewardPage;
				
				Log.Info($"Popup is showing in {_observableViewContext.ViewContext.GetType()}");
				await _observableViewContext.ViewContext.ShowModal(popup, StopToken);

				_presenter.GoToRewardClicked -= OpenRewardPage;
			}
		}

		/// <summary>
		/// This handler can run after the controller has stopped or the context has changed, so
		/// both are checked first. The popup is closed only after the reward command has finished.
		/// </summary>
		private async void OpenRewardPage()
		{
			if (!IsControllerAlive)
				return;

			if (!_observableViewContext.CanViewContextShow)
			{
				Log.Error($"ViewContext {_observableViewContext.ViewContext.Id} can't show Clan Reward page");
				return;
			}
			
			await _openClanRewardPageCommand.Execute(this, _observableViewContext.ViewContext);

			if (IsControllerAlive && _presenter != null)
				_presenter.ClosePopup();
		}

		private Task LoadAssets()
		{
			// A running or finished task is reused, so repeated messages share one request; only a
			// faulted task is replaced, which gives a retry.
			if (_loadAssetsTask != null && !_loadAssetsTask.IsFaulted)
				return _loadAssetsTask;

			_loadAssetsTask = _remoteAssetsHandler.RequestAndWait("clan_eligibility_popup", StopToken);
			return _loadAssetsTask;
		}

		private Task PrepareData()
		{
			if (_prepareClanStatusTask != null && !_prepareClanStatusTask.IsFaulted)
				return _prepareClanStatusTask;

			_prepareClanStatusTask = _clansService.GetUserClanStatuses();
			return _prepareClanStatusTask;
		}

		private void OnViewContextChanged()
		{
			// The controller first adopts the new context, then drains the cache if that context
			// is outside a machine and can show a popup.
			SetViewContext(_observableViewContext.ViewContext);

			if (CanShowPopupOutsideMachine())
				ProcessEventsCache();
		}

		private bool CanShowPopupOutsideMachine()
		{
			return _observableViewContext.ViewContextApplicationState != ApplicationState.Machine && _observableViewContext.CanViewContextShow;
		}

		private bool CanShowPopupInsideMachine(SlotActivityContext context)
		{
			return _observableViewContext.ViewContextApplicationState == ApplicationState.Machine && context.NoSlotActivity &&
			       _observableViewContext.CanViewContextShow;
		}

		/// <summary>
		/// A task that completed with false counts as not loaded.
		/// </summary>
		private bool IsAssetsLoaded => _loadAssetsTask != null && _loadAssetsTask.Status == TaskStatus.RanToCompletion && _loadAssetsTask.Result;
		/// <summary>
		/// The Empty and WithError status models count as not prepared, so no popups are shown for
		/// them.
		/// </summary>
		private bool IsDataPrepared => _prepareClanStatusTask != null
		                               && _prepareClanStatusTask.Status == TaskStatus.RanToCompletion
		                               && _prepareClanStatusTask.Result != null
		                               && !Equals(_prepareClanStatusTask.Result, UserClanStatusesModel.Empty)
		                               && !Equals(_prepareClanStatusTask.Result, UserClanStatusesModel.WithError);

		protected override void OnStop()
		{
			Unsubscribe();
		}

		private void Unsubscribe()
		{
			_observableViewContext.ViewContextChanged -= OnViewContextChanged;
			_clanChestsEligibilityMessageService.ReceivedNewMessage -= HandleMessage;
			_subscription?.Dispose();

			// The reward handler is also detached here in case the controller stops while a popup
			// is still open.
			if (_presenter != null)
				_presenter.GoToRewardClicked -= OpenRewardPage;
		}

		protected override void OnDispose()
		{
		}
	}
}
