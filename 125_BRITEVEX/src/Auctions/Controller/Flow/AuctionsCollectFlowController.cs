/*
 * Runs the item-received flow for each collected item, whether it comes from the service's
 * ItemCollected event or from a recovery request on the internal event bus. A run refreshes
 * auction info and then fetches either auction game info or the next challenge. It loads the
 * collected items, an optional promo payment page and the assets, and waits for the spin,
 * orientation and widget sync points. It then shows the received-item and inventory popups inside
 * a locked view context, opens the auction screen when the auction is ready, and ends with the
 * next-challenge or error popup and finish events. Earlier steps store results in instance fields
 * (_gameInfo, _collectedItems, _optionModel, FlowContext, Progress) for later steps to read.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using XLog;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using Monosyne.Ext;
using Nito.AsyncEx;
using SF.Common;
using BRITEVEX.Auctions;
using BRITEVEX.Auctions.Api.Model;
using BRITEVEX.Auctions.Command;
using BRITEVEX.Auctions.Controller.Popup;
using BRITEVEX.Auctions.EventStream;
using BRITEVEX.Auctions.Helpers;
using BRITEVEX.Auctions.Service;
using BRITEVEX.Auctions.View.InventoryConfig;
using BRITEVEX.Auctions.View.Loader;
using BRITEVEX.Auctions.View.Popup;
using BRITEVEX.Auctions.View.Sync;
using SF.Common.Semaphore;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Auctions.Cache;
using PaymentPageTemplate.API.Model;
using BRITEVEX.TimeChallenges.API.Service;
using BRITEVEX.TimeChallenges.API.Model;

namespace BRITEVEX.Auctions.Controller.Flow
{
	public class AuctionsCollectFlowController : AuctionsFlowControllerBase
	{
		private static readonly Logger Log = LogManager.Default.GetLogger("AuctionsCollectFlowController", null);
		private readonly ICommandFactory _commandFactory;
		private readonly IEventBusService _eventBusService;
		private readonly IAuctionsCollectedItemCache _collectedItemCache;
		/// <summary>
		/// Created with one slot so that runs started by overlapping collections queue instead of
		/// sharing the instance fields at the same time.
		/// </summary>
		private readonly AsyncSemaphore _semaphore;
		private IDisposable _recoverySubscription;
		/// <summary>
		/// These fields start as Empty, and later steps test for Empty to detect a failed load.
		/// </summary>
		private AuctionsGameInfoModel _gameInfo = AuctionsGameInfoModel.Empty;
		private AuctionsItemsModel _collectedItems = AuctionsItemsModel.Empty;
		private PaymentPageTemplateOptionModel _optionModel = PaymentPageTemplateOptionModel.Empty;
		protected override string FlowName { get { return "item_received"; } }
		/// <summary>
		/// Decides three things: whether game info or a new challenge is fetched, which inventory
		/// popup type is shown, and whether the flying-case animation plays.
		/// </summary>
		private bool IsLastChallengeCompleted { get { return AuctionsService.InfoModel.IsAuctionReady; } }
		public AuctionsCollectFlowController(IAuctionsService auctionsService, ITimeChallengesService timeChallengesService, IControllerRunner controllerRunner, ICommandFactory commandFactory,
			IAuctionsEventsListener eventsListener, IAuctionsSyncContextProvider syncContextProvider, IAuctionsAssetsLoader assetsLoader, IEventBusService eventBusService,
			IAuctionsCollectedItemCache collectedItemCache) : base(auctionsService, timeChallengesService, eventsListener, controllerRunner, syncContextProvider, assetsLoader)
		{
			_commandFactory = commandFactory;
			_eventBusService = eventBusService;
			_collectedItemCache = collectedItemCache;
			_semaphore = new AsyncSemaphore(1);
		}

		protected override void OnStart()
		{
			// Both sources feed the same handler; OnStop removes both.
			AuctionsService.ItemCollected += RunItemCollectedFlow;
			_recoverySubscription = _eventBusService.Subscribe<AuctionsItemCollectedModel>("AuctionsInternalTopic", "StartItemCollectedRecovery", RunItemCollectedFlow);
		}

		private void RunItemCollectedFlow(AuctionsItemCollectedModel collectedItem)
		{
			// A local function so the semaphore can start it later while still capturing
			// collectedItem.
			Task<Unit> Flow()
			{
				// Stays cached until ClearItemCollectedCache runs after the received-item popup;
				// an exception before that step leaves it cached.
				_collectedItemCache.Item = collectedItem;
				_eventBusService.PublishSimple("AuctionsInternalTopic", "AuctionsCollectFlowStarted");
				// Boolean steps pass false forward, so the IsTrue steps after them are skipped,
				// while PredicateHelper.True steps always run. ShowItemCollected runs only when
				// LockViewContext produced a context, which ContextLocked also stores in
				// FlowContext. Finally releases whatever context is held, on success or failure.
				return Observable.FromAsync(RefreshAuctionInfo)
					.ThenIf(WasAuctionInfoReceived, GetDataDependsOnAuctionState, false, stopToken: StopToken)
					.ThenIf(PredicateHelper.IsTrue, () => GetDataForPopups(collectedItem), false, stopToken: StopToken)
					.ThenIf(PredicateHelper.IsTrue, LoadAssetsWithItems, false, stopToken: StopToken)
					.ThenIf(PredicateHelper.True, WaitSpinInLandscapeOrientationEnded, Unit.Nothing, stopToken: StopToken)
					.ThenIf(PredicateHelper.True, WaitWidgetAnimationComplete, Unit.Nothing, stopToken: StopToken)
					.ThenIf(PredicateHelper.True, LockViewContext, null, stopToken: StopToken)
					.ThenIf(ContextLocked, () => ShowItemCollected(collectedItem), AuctionsPopupResult.Unknown, stopToken: StopToken)	// display if we have context at this point
					.Then(ClearItemCollectedCache, stopToken: StopToken)
					.ThenIf(PredicateHelper.True, () => AddToInventory(collectedItem.Item), AuctionsPopupResult.Unknown, stopToken: StopToken) // here we have to wait for player to click OK, new Context
					.ThenIf(PredicateHelper.True, ShowFlyingCaseAnimationIfNeeded, null, stopToken: StopToken)
					.ThenIf(AuctionAvailable, StartAuction, AuctionsPopupResult.Unknown, stopToken: StopToken)
					.Then(ProcessAuctionResult, stopToken: StopToken)
					.Then(OnNextChallengeFlowEnded, stopToken: StopToken)
					.Catch(OnException, Unit.Nothing, stopToken: StopToken)
					.Finally(ReleaseFlowContext);
			}
			_semaphore.ExecuteConcurrently(Flow, StopToken);
		}

		/// <summary>
		/// On the auction-ready branch the result is true even when game info comes back Empty;
		/// that case is caught later by StartAuction, which returns Error. Otherwise the result is
		/// whether a non-empty challenge arrived, stored in Progress.
		/// </summary>
		private Task<bool> GetDataDependsOnAuctionState()
		{
			if (IsLastChallengeCompleted)
			{
				return Observable.FromAsync(GetAuctionGameInfo)
					.Then(WasAuctionGameInfoReceived, stopToken: StopToken)
					.Then(_ => Task.FromResult(true), stopToken: StopToken);
			}

			return Observable.FromAsync(GetNewChallenge)
				.Then(WasChallengeDataReceived, stopToken: StopToken);
		}

		/// <summary>
		/// Both requests start immediately, but the payment page result is used only when the
		/// collected items are valid. Reading collectedItemsTask.Result is safe because that task
		/// has finished before Then runs. Example: with Empty items, the option model falls back to
		/// Empty and the result is false.
		/// </summary>
		private Task<bool> GetDataForPopups(AuctionsItemCollectedModel collectedItem)
		{
			var collectedItemsTask = GetCollectedItems();
			var paymentPageTask = collectedItem.HasPromoOffer
				? GetPaymentPageForPromoOffer()
				: Task.FromResult(PaymentPageTemplateOptionModel.Empty);
			return collectedItemsTask
				.ThenIf(AllInfoReceived, () => paymentPageTask, PaymentPageTemplateOptionModel.Empty, stopToken: StopToken)
				.Then(optionModel => ProcessDataForPopups(collectedItemsTask.Result, optionModel), stopToken: StopToken);
		}

		/// <summary>
		/// Stores the option model for ShowItemCollected and re-checks the items through
		/// AllInfoReceived.
		/// </summary>
		private Task<bool> ProcessDataForPopups(AuctionsItemsModel items, PaymentPageTemplateOptionModel optionModel)
		{
			_optionModel = optionModel;
			return Task.FromResult(AllInfoReceived(items));
		}

		private Task<PaymentPageTemplateOptionModel> GetPaymentPageForPromoOffer() => _commandFactory.Get<AuctionsGetPaymentPageForPromoOfferCommand>().Execute(StopToken);

		private Task<AuctionsGameInfoModel> GetAuctionGameInfo() => AuctionsService.GetGameInfo();

		/// <summary>
		/// Records the game info even when it is Empty, so StartAuction can test it.
		/// </summary>
		private bool WasAuctionGameInfoReceived(AuctionsGameInfoModel gameInfo)
		{
			_gameInfo = gameInfo;
			return _gameInfo != AuctionsGameInfoModel.Empty;
		}

		/// <summary>
		/// _optionModel is Empty when the item has no promo offer.
		/// </summary>
		private Task<AuctionsPopupResult> ShowItemCollected(AuctionsItemCollectedModel item) =>
			ControllerRunner.Run<AuctionsItemReceivedController, AuctionsPopupResult>(this, c => c.WithData(item, _optionModel), null, FlowContext);

		private AuctionsPopupResult ClearItemCollectedCache(AuctionsPopupResult result)
		{
			_collectedItemCache.Clear();
			return result;
		}

		/// <summary>
		/// Asset ids come from _collectedItems, which AllInfoReceived set earlier.
		/// </summary>
		private Task<bool> LoadAssetsWithItems() => LoadAssets(_collectedItems.Items.Select(i => i.AssetId).ToArray());

		/// <summary>
		/// When the auction is not ready, the context is released so the animation can play and is
		/// then re-locked. ContextLocked(FlowContext) sees null after the release, so a new lock is
		/// taken and stored back in FlowContext.
		/// </summary>
		private Task<IViewContext> ShowFlyingCaseAnimationIfNeeded() => 
			IsLastChallengeCompleted
				? Task.FromResult(FlowContext)
				: WaitWidgetAnimationFlyingCase()
					.ThenIf(() => !ContextLocked(FlowContext), LockViewContext, null, stopToken: StopToken)
					.Then(context => FlowContext = context, stopToken: StopToken);

		// ReSharper disable once InconsistentNaming
		private async Task<Unit> WaitWidgetAnimationFlyingCase()
		{
			ReleaseFlowContext(); // release context to show animation. we already show popup
			await _eventBusService.PublishSimpleRequestSafe("AuctionsInternalTopic", "WidgetShowFlyingCaseAnimation", StopToken);
			return Unit.Nothing;
		}

		private Task<AuctionsItemsModel> GetCollectedItems() => AuctionsService.GetCollectedItems();

		/// <summary>
		/// Both the items and the auction info model must be valid; the items are stored even when
		/// the check fails.
		/// </summary>
		private bool AllInfoReceived(AuctionsItemsModel collectedItems)
		{
			_collectedItems = collectedItems;
			return _collectedItems != AuctionsItemsModel.Empty && AuctionsService.InfoModel.IsValid;
		}

		// ReSharper disable once InconsistentNaming
		private Task<Unit> WaitWidgetAnimationComplete() => SyncContextProvider.Wait(AuctionsSyncType.WidgetAnimation, StopToken);

		/// <summary>
		/// Progress here is whatever the last challenge fetch or the next-challenge popup stored.
		/// </summary>
		private void OnNextChallengeFlowEnded()
		{
			_eventBusService.Publish("AuctionsInternalTopic", "NextChallengeStarted", Progress);
			_eventBusService.PublishSimple("AuctionsInternalTopic", "AuctionsCollectFlowFinished");
		}

		/// <summary>
		/// Example: when IsAuctionReady is true the popup type is CompletedChallenge; otherwise it
		/// is ChallengeProgress.
		/// </summary>
		private Task<AuctionsPopupResult> AddToInventory(AuctionsItemModel item)
		{
			var parameters = new AuctionsInventoryParameters(
				IsLastChallengeCompleted ? AuctionsInventoryPopupType.CompletedChallenge : AuctionsInventoryPopupType.ChallengeProgress,
				item.Id, _collectedItems, AuctionsService.InfoModel
			);

			return ControllerRunner.Run<AuctionsInventoryController, AuctionsInventoryParameters, AuctionsPopupResult>(this, parameters, null, FlowContext);
		}

		private Task<AuctionsPopupResult> StartAuction()
		{
			if (_gameInfo == AuctionsGameInfoModel.Empty) // here we shouldn't get empty model
				return Task.FromResult(AuctionsPopupResult.Error);
			// The main screen's result goes through ProcessAuctionCompleted before
			// ProcessAuctionResult sees it.
			return ShowAuctionsMainScreen().Then(ProcessAuctionCompleted, stopToken: StopToken);
		}

		private Task<AuctionsPopupResult> ShowAuctionsMainScreen() =>
			ControllerRunner.Run<AuctionsMainScreenController, AuctionsPopupResult>(this, c => c.WithData(_gameInfo, AuctionsService.InfoModel), null, FlowContext);

		/// <summary>
		/// Expired passes through untouched. Any other non-error result with valid info triggers a
		/// new challenge fetch, and an Empty challenge turns the result into Error.
		/// </summary>
		private Task<AuctionsPopupResult> ProcessAuctionCompleted(AuctionsPopupResult result)
		{
			if (result == AuctionsPopupResult.Expired)
				return Task.FromResult(result);
			if (result != AuctionsPopupResult.Error && WasAuctionInfoReceived(AuctionsService.InfoModel))
				return Observable.FromAsync(GetNewChallenge)
					.ThenIf(WasChallengeDataReceived,
						() => Task.FromResult(result),
						AuctionsPopupResult.Error,
						StopToken);
			return Task.FromResult(AuctionsPopupResult.Error);
		}

		/// <summary>
		/// Error shows the error popup and Expired returns as is. Any other result, including
		/// Unknown when no auction ran, shows the next-challenge popup and stores its model in
		/// Progress.
		/// </summary>
		private Task<AuctionsPopupResult> ProcessAuctionResult(AuctionsPopupResult result)
		{
			if (result == AuctionsPopupResult.Error)
				return ShowAuctionsError();
			if (result != AuctionsPopupResult.Expired)
				return Observable.FromAsync(ShowNextChallengePopup)
					.Then(progress => Progress = progress, StopToken)
					.Then(_ => Task.FromResult(result), stopToken: StopToken);
			return Task.FromResult(result);
		}

		private Task<TimeChallengeInfoModel> ShowNextChallengePopup() => _commandFactory.Get<AuctionsShowNextChallengeCommand>().Execute(this, AuctionsService.InfoModel, Progress, FlowContext);

		private Task<AuctionsPopupResult> ShowAuctionsError()
		{
			return ControllerRunner.Run<AuctionsGenericPopupController, AuctionsPopupResult>(this, c => c.AsError(), null, FlowContext);
		}

		/// <summary>
		/// Mirrors both subscriptions made in OnStart.
		/// </summary>
		protected override void OnStop()
		{
			AuctionsService.ItemCollected -= RunItemCollectedFlow;
			_recoverySubscription?.DisposeIfNotNull();
		}
	}
}
