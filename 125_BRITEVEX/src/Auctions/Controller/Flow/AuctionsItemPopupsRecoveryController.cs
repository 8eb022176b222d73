/*
 * Restores collected-item and challenge popups after a reconnect, triggered by the
 * StartItemsRecovery event that the introduction flow publishes. When the handler runs, a cached
 * collected item takes priority and is republished as StartItemCollectedRecovery. Otherwise, if
 * the challenge screen has not been seen for the current run and item count, it fetches the
 * "auctions" time challenge. It then waits for machine init and the bet selection popup, and shows
 * the next-challenge popup.
 */
using System;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Auctions.API.Arena;
using BRITEVEX.Auctions.Api.Model;
using BRITEVEX.Auctions.Cache;
using BRITEVEX.Auctions.Command;
using BRITEVEX.Auctions.Helpers;
using BRITEVEX.Auctions.Service;
using BRITEVEX.Auctions.Settings;
using BRITEVEX.Auctions.View.Sync;
using BRITEVEX.TimeChallenges.API.Model;
using BRITEVEX.TimeChallenges.API.Service;
using Unit = Monosyne.Unit;
using BRITEVEX.Auctions.API;

namespace BRITEVEX.Auctions.Controller.Flow
{
	/// <summary>
	/// This controller tries to restore Intro and Collect item popups, when user disconnected and reconnected.
	/// </summary>
	public class AuctionsItemPopupsRecoveryController : ControllerBase
	{
		private readonly IEventBusService _eventBusService;
		private readonly IAuctionsService _auctionsService;
		private readonly IAuctionsCollectedItemCache _collectedItemCache;
		private readonly IAuctionsSyncContextProvider _syncContextProvider;
		private readonly ICommandFactory _commandFactory;
		private readonly IAuctionsSettings _auctionsSettings;
		private readonly ITimeChallengesService _timeChallengesService;

		/// <summary>
		/// Held from OnStart until OnStop, so recovery can only be triggered while this controller
		/// is started.
		/// </summary>
		private IDisposable _recoverySubscription;
		/// <summary>
		/// Starts as Empty and is overwritten by HasChallengeInfo on every restore attempt, so the
		/// popup always uses the latest fetch.
		/// </summary>
		private TimeChallengeInfoModel _progress = TimeChallengeInfoModel.Empty;

		public AuctionsItemPopupsRecoveryController(IEventBusService eventBusService,
			IAuctionsService auctionsService,
			IAuctionsCollectedItemCache collectedItemCache,
			IAuctionsSyncContextProvider syncContextProvider,
			ICommandFactory commandFactory,
			IAuctionsSettings auctionsSettings,
			ITimeChallengesService timeChallengesService)
		{
			_eventBusService = eventBusService;
			_auctionsService = auctionsService;
			_collectedItemCache = collectedItemCache;
			_syncContextProvider = syncContextProvider;
			_commandFactory = commandFactory;
			_auctionsSettings = auctionsSettings;
			_timeChallengesService = timeChallengesService;
		}

		protected override void OnInitialize() { }

		protected override void OnStart()
		{
			// The subscription is created in OnStart, and this controller is added before the
			// introduction flow in the machine main list.
			_recoverySubscription = _eventBusService.SubscribeSimple(AuctionsEvents.AuctionsInternalTopic, AuctionsEvents.StartItemsRecovery, TryRunRestoring);
		}

		private void TryRunRestoring()
		{
			// With a cached item, the challenge restore is skipped entirely for this event.
			if (_collectedItemCache.HasItem)
			{
				TriggerItemCollectedRestore();
				return;
			}

			if (EligibleForChallengeScreenRestore())
			{
				TryRunChallengeScreenRestore();
			}
		}

		private void TriggerItemCollectedRestore()
		{
			_eventBusService.Publish(AuctionsEvents.AuctionsInternalTopic, AuctionsEvents.StartItemCollectedRecovery, _collectedItemCache.Item);
		}

		private bool EligibleForChallengeScreenRestore()
		{
			// The seen check is keyed by both run id and collected count, so for run R a screen
			// seen at count 1 does not suppress the restore at count 2.
			return _auctionsService.InfoModel.IsValid && !_auctionsSettings.IsChallengeScreenSeen(_auctionsService.InfoModel.AuctionRunId, _auctionsService.InfoModel.CollectedItemsCount);
		}

		private Task<Unit> TryRunChallengeScreenRestore()
		{
			// The returned task is not awaited by TryRunRestoring, so the event handler returns
			// while the chain continues.
			return Observable.FromAsync(GetNewChallenge)
				.ThenIf(HasChallengeInfo, WaitBetSelectionPopupClosed, Unit.Nothing, StopToken)
				.ThenIf(PredicateHelper.True, TryShowNextChallengePopup, Unit.Nothing, StopToken);
		}

		private Task<TimeChallengeInfoModel> GetNewChallenge()
		{
			return _timeChallengesService.Get("auctions");
		}

		private Task<Unit> WaitBetSelectionPopupClosed()
		{
			return _syncContextProvider.Wait(AuctionsSyncType.MachineInit, StopToken)
				.Then(() => _syncContextProvider.Wait(AuctionsSyncType.BetSelectionPopup, StopToken), StopToken);
		}

		private bool HasChallengeInfo(TimeChallengeInfoModel progress)
		{
			_progress = progress;
			// An Empty challenge skips the wait, and the next-challenge command still runs
			// afterwards with Empty as _progress.
			return _progress != TimeChallengeInfoModel.Empty;
		}

		private Task<Unit> TryShowNextChallengePopup()
		{
			return _commandFactory.Get<AuctionsShowNextChallengeCommand>().Execute(this, _auctionsService.InfoModel, _progress, ViewContext)
				.Then(_ => Task.FromResult(Unit.Nothing), StopToken);
		}

		protected override void OnStop()
		{
			// DisposeIfNotNull covers a stop that happens before OnStart has subscribed.
			_recoverySubscription.DisposeIfNotNull();
		}

		protected override void OnDispose() { }
	}
}
