/*
 * Runs the first-time Auctions introduction inside a machine and then decides whether to hand off
 * to popup recovery. RunIntroFlow chains async steps in which each guarded step receives the
 * previous result: the auction info, then the time challenge, then the asset-load result. The
 * predicates also store state (_auctionsInfo, Progress) that later steps read, so they must run
 * before the popups. The nested TryRunIntroductionFlow waits for machine init and bet selection,
 * locks the flow context, shows the introduction and welcome popups, then runs the next-challenge
 * command.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Auctions.API;
using BRITEVEX.Auctions.API.Arena;
using BRITEVEX.Auctions.Api.Model;
using BRITEVEX.Auctions.Command;
using BRITEVEX.Auctions.Controller.Popup;
using BRITEVEX.Auctions.EventStream;
using BRITEVEX.Auctions.Helpers;
using BRITEVEX.Auctions.Service;
using BRITEVEX.Auctions.Settings;
using BRITEVEX.Auctions.View;
using BRITEVEX.Auctions.View.Popup;
using BRITEVEX.Auctions.View.Sync;
using BRITEVEX.Machines;
using BRITEVEX.Machines.Helpers;
using BRITEVEX.Machines.Json.AssetConstructor;
using BRITEVEX.Machines.RemoteResources.Services;
using BRITEVEX.TimeChallenges.API.Model;
using BRITEVEX.TimeChallenges.API.Service;
using XLog;
using System.Linq;
using BRITEVEX.Arena.Constants;
using BRITEVEX.Auctions.Controller.OpenNextMachine;
using BRITEVEX.Auctions.View.Loader;
using BRITEVEX.Restrictions.API.Service;
using Unit = Monosyne.Unit;
namespace BRITEVEX.Auctions.Controller.Flow
{
	/// <summary>
	/// Introduction flow will run only once when player plays Auctions for the first time
	/// Also, it will restore Intro screen if player was disconnected from server
	/// </summary>
	public class AuctionsIntroductionFlowController : AuctionsFlowControllerBase
	{
		private readonly IAuctionsSettings _auctionsSettings;
		private readonly ICommandFactory _commandFactory;

		private readonly IEventBusPublisher _eventBusPublisher;

		private AuctionsInfoModel _auctionsInfo;
		/// <summary>
		/// Set once the welcome step's result is checked; TryRunRestoring reads it to decide
		/// whether popup recovery is requested.
		/// </summary>
		private bool _wasIntroShown;

		public AuctionsIntroductionFlowController(IAuctionsService auctionsService,
			IAuctionsSettings auctionsSettings,
			ITimeChallengesService timeChallengesService,
			IControllerRunner controllerRunner,
			ICommandFactory commandFactory,
			IAuctionsEventsListener eventsListener,
			IAuctionsSyncContextProvider syncContextProvider,
			IEventBusPublisher eventBusService,
			IAuctionsAssetsLoader assetsLoader)
			: base(auctionsService, timeChallengesService, eventsListener, controllerRunner, syncContextProvider, assetsLoader)
		{
			_auctionsSettings = auctionsSettings;
			_commandFactory = commandFactory;
			_eventBusPublisher = eventBusService;
		}

		protected override string FlowName => "introduction";

		protected override void OnStart()
		{
			RunIntroFlow();
		}

		private void RunIntroFlow()
		{
			// Paired with the finished event in the Finally at the end of the chain, so listeners
			// see both the start and the end of the flow.
			_eventBusPublisher.PublishSimple(AuctionsEvents.AuctionsInternalTopic, AuctionsEvents.AuctionsIntroFlowStarted);
			
			Observable.FromAsync(GetItemInfo)
				.ThenIf(EligibleForWelcomeScreen, GetNewChallenge, TimeChallengeInfoModel.Empty, StopToken)
				.ThenIf(HasNoProgress, LoadAssets, false, StopToken)
				.ThenIf(PredicateHelper.IsTrue, TryRunIntroductionFlow, Unit.Nothing, StopToken)
				.ThenIf(PredicateHelper.True, TryRunRestoring, Unit.Nothing, StopToken)
				.Catch(OnException, Unit.Nothing, StopToken)
				.Finally(PublishFlowFinishedEvent);
		}

		private bool EligibleForWelcomeScreen(AuctionsInfoModel model)
		{
			// Stored before the condition is evaluated because LogFlowStarted, TryShowWelcomePopup
			// and EndFlow read _auctionsInfo later.
			_auctionsInfo = model;
			// For example, a valid model with CollectedItemsCount 2 returns false, so the
			// challenge fetch is skipped and TimeChallengeInfoModel.Empty is passed to
			// HasNoProgress.
			return !_auctionsSettings.IsWelcomeScreenSeen(model.AuctionRunId) && model.IsValid && model.CollectedItemsCount == 0;
		}

		private bool HasNoProgress(TimeChallengeInfoModel progress)
		{
			// An Empty challenge and a challenge that already has progress both return false, so
			// Progress keeps its earlier value and assets are not loaded.
			bool hasInfo = progress != TimeChallengeInfoModel.Empty && !progress.HasProgress;
			if (hasInfo)
			{
				Progress = progress;
			}
			return hasInfo;
		}

		private Task<Unit> TryRunIntroductionFlow()
		{
			// LockViewContext gets null as its fallback, and ContextLocked decides whether any
			// popup may be shown; ReleaseFlowContext in the Finally hands the context back.
			return Observable.FromAsync(LogFlowStarted)
				.ThenIf(PredicateHelper.True, WaitBetSelectionPopupClosed, Unit.Nothing, StopToken)
				.ThenIf(PredicateHelper.True, LockViewContext, null, StopToken)
				.ThenIf(ContextLocked, ShowWelcomeFlow, AuctionsPopupResult.Unknown, StopToken)
				.ThenIf(WasWelcomePopupShown, TryShowNextChallengePopup, Unit.Nothing, StopToken)
				.Then(EndFlow, StopToken)
				.Finally(ReleaseFlowContext);
		}

		private Task<Unit> LogFlowStarted()
		{
			EventsListener.OnIntroFlowStarted(_auctionsInfo.AuctionRunId);
			return Task.FromResult(Unit.Nothing);
		}

		private Task<Unit> WaitBetSelectionPopupClosed()
		{
			// MachineInit is awaited first, then BetSelectionPopup, so the intro popups come after
			// the bet selection sync point.
			return SyncContextProvider.Wait(AuctionsSyncType.MachineInit, StopToken)
				.Then(() => SyncContextProvider.Wait(AuctionsSyncType.BetSelectionPopup, StopToken), StopToken);
		}

		private Task<AuctionsPopupResult> ShowWelcomeFlow()
		{
			return ShowIntroductionPopup().ThenIf(PredicateHelper.True, TryShowWelcomePopup, AuctionsPopupResult.Close, StopToken);
		}

		private Task<AuctionsPopupResult> ShowIntroductionPopup()
		{
			return ControllerRunner.Run<AuctionsIntroductionPopupController, AuctionsPopupResult>(this, null, null, FlowContext, default(CancellationToken));
		}

		private Task<AuctionsPopupResult> TryShowWelcomePopup()
		{
			return ControllerRunner.Run<AuctionsWelcomeScreenController, AuctionsPopupResult>(this, c => c.WithData(_auctionsInfo), null, FlowContext, default(CancellationToken));
		}

		private bool WasWelcomePopupShown(AuctionsPopupResult arg)
		{
			// The flag is set whatever popup result arrived; the next-challenge popup then depends
			// only on the flow context still being locked.
			_wasIntroShown = true;
			return ContextLocked(FlowContext);
		}

		private Task<Unit> TryShowNextChallengePopup()
		{
			return _commandFactory.Get<AuctionsShowNextChallengeCommand>().Execute(this, _auctionsInfo, Progress, FlowContext)
				.Then(_ => Task.FromResult(Unit.Nothing), StopToken);
		}

		private Task<Unit> TryRunRestoring()
		{
			// StartItemsRecovery is published only when the welcome step was not reached;
			// AuctionsItemPopupsRecoveryController subscribes to it on the same topic.
			if (!_wasIntroShown)
			{
				_eventBusPublisher.PublishSimple(AuctionsEvents.AuctionsInternalTopic, AuctionsEvents.StartItemsRecovery);
			}
			return Task.FromResult(Unit.Nothing);
		}

		private void EndFlow()
		{
			EventsListener.OnIntroFlowEnded(_auctionsInfo.AuctionRunId);
		}

		private void PublishFlowFinishedEvent()
		{
			_eventBusPublisher.PublishSimple(AuctionsEvents.AuctionsInternalTopic, AuctionsEvents.AuctionsIntroFlowFinished);
		}
	}
}
