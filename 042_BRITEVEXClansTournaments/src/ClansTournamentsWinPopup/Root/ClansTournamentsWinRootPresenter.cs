/*
 * Root presenter that shows queued tournament-win popups when the screen allows it.
 * HandleAvailableMessages runs on initialize, on each NewMessageReady and on each slot-activity
 * update that reports no activity. It checks CanProcessMessage and takes win-popup ownership from
 * the rewards status service. ProceedPopup then dequeues one message, skips rewards already
 * collected, shows a modal child popup and marks the reward collected on a true result. OnDispose
 * removes the subscriptions made in OnInitialize.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using SF.Common.View.Communication;
using BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Interactor;
using BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Model;
using BRITEVEX.ClansTournaments.Common.Service;
using BRITEVEX.ClansTournaments.WinPopupShared.Popup.Presenter;
using BRITEVEX.EventBusExtensions.Slots;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Root
{
	public class ClansTournamentsWinRootPresenter : PresenterBase
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClansTournamentsWinRootPresenter));

		private readonly IClansTournamentsWinReceivedInteractor _clansTournamentsWinReceivedInteractor;
		private readonly IObservableViewContext _viewContext;
		private readonly IEventBusSubscriber _eventBusSubscriber;
		private readonly IClansTournamentsCollectedRewardsStatusService _rewardsStatusService;

		private IDisposable _eventBusSubscriptionToken;
		/// <summary>
		/// Starts false, so while the application is InGame no popup shows until a slot update
		/// reports no activity.
		/// </summary>
		private bool _canShowPopupInSlot;

		public ClansTournamentsWinRootPresenter(IClansTournamentsWinReceivedInteractor clansTournamentsWinReceivedInteractor,
		                                        IObservableViewContext viewContext,
		                                        IEventBusSubscriber eventBusSubscriber,
		                                        IClansTournamentsCollectedRewardsStatusService rewardsStatusService)
		{
			_clansTournamentsWinReceivedInteractor = clansTournamentsWinReceivedInteractor;
			_viewContext = viewContext;
			_eventBusSubscriber = eventBusSubscriber;
			_rewardsStatusService = rewardsStatusService;
		}

		protected override Task OnInitialize()
		{
			// Runs once before subscribing, so messages queued before this presenter existed are
			// handled.
			HandleAvailableMessages();

			_eventBusSubscriptionToken = _eventBusSubscriber.Subscribe<SlotActivityContext>("BRITEVEX.Machines:SlotActivities", "SlotActivitiesUpdated", OnSlotActivityChanged);
			_clansTournamentsWinReceivedInteractor.NewMessageReady += HandleAvailableMessages;
			return CompletedTask;
		}

		/// <summary>
		/// Handles at most one message per call; other queued messages wait for the next trigger.
		/// </summary>
		private async void HandleAvailableMessages()
		{
			if (!CanProcessMessage()
				|| Completed)
			{
				return;
			}

			var isSuccess = _rewardsStatusService.TryTakeWinPopupOwnership(out var cancellationTokenSource);
			if (!isSuccess)
			{
				// When another flow holds ownership, the message stays queued untouched.
				Log.Info("Win popup owner is another flow");
				return;
			}

			await ProceedPopup(cancellationTokenSource.Token);
			// The source handed out with ownership is cancelled once ProceedPopup returns,
			// including after its early returns.
			cancellationTokenSource.Cancel();
		}

		private async Task ProceedPopup(CancellationToken cancellationToken)
		{
			var viewMessageModel = _clansTournamentsWinReceivedInteractor.DequeueMessages();
			if (viewMessageModel == null)
			{
				Log.Error("Can not get message to proceed");
				return;
			}

			// The message is already dequeued and its handle resolved true, so a collected reward
			// is dropped without showing anything.
			if (_rewardsStatusService.IsRewardAlreadyCollected(viewMessageModel.RewardId))
			{
				Log.Warn($"Reward with id={viewMessageModel.RewardId} Already collected, no need to show popup");
				return;
			}

			var parameters = new WinPopupPresenterParameters(viewMessageModel, WinPopupShowingType.Modal, cancellationToken);
			var resultShowWinPopup = await AddChild<ClansTournamentsWinPopupPresenter, WinPopupPresenterParameters>(parameters).ObserveWithResult();
			// The presenter may complete while the popup is open, and then the reward is not
			// marked.
			if (Completed)
			{
				return;
			}

			if (resultShowWinPopup)
			{
				_rewardsStatusService.MarkRewardAsCollected(viewMessageModel.RewardId);
			}
		}

		private bool CanProcessMessage()
		{
			if (!_clansTournamentsWinReceivedInteractor.HasNewMessages)
			{
				return false;
			}

			if (!_viewContext.CanViewContextShow)
			{
				return false;
			}

			// Example: outside InGame a popup may show at once; inside InGame only after the
			// latest slot update had NoSlotActivity.
			return _viewContext.ViewContextApplicationState != SF.Common.GameState.ApplicationState.InGame || _canShowPopupInSlot;
		}

		private void OnSlotActivityChanged(SlotActivityContext slotActivityContext)
		{
			// Only an update with no activity triggers handling; an active slot just blocks later
			// attempts.
			_canShowPopupInSlot = slotActivityContext.NoSlotActivity;
			if (_canShowPopupInSlot)
			{
				HandleAvailableMessages();
			}
		}

		protected override void OnDispose()
		{
			_clansTournamentsWinReceivedInteractor.NewMessageReady -= HandleAvailableMessages;
			_eventBusSubscriptionToken?.Dispose();
		}
	}
}
