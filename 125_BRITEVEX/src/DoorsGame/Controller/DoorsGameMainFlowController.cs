/*
 * Runs one session of a door-picking bonus game inside a popup and finishes the controller with
 * true or false. OnStart builds the popup, applies dynamic header assets, creates the presenters,
 * sets the initial cabin state and then shows the popup. Door input is wired only after the intro,
 * tutorial and welcome popups. Each pick blocks clicks, asks the pick-game service for the result,
 * reveals it, then either continues the session, moves to the next cabin (resumed when the
 * transition animation ends), or shows a reward popup and finishes. Board and progress models are
 * read from the service caches on every access, and most awaits are followed by an
 * IsControllerAlive check so a stopped controller exits early.
 */
using Monosyne.Components;
using BRITEVEX.PickGame.API.Enum;
using SF.Common.Controllers;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.DoorsGame.API;
using BRITEVEX.DoorsGame.Presenter;
using BRITEVEX.DoorsGame.View;
using BRITEVEX.DoorsGame.View.Contract;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.FeatureOffer.API;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Bundles.API;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.Presenters.Presenter;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.PickGame.API.Model.Rewards;
using Monosyne.Scene.V3;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.SlotoCardsV2.API.WildCard;
using BRITEVEX.PickGame.API.Model;
using XLog;
using BRITEVEX.PickGame.API.Service;
using BRITEVEX.SkuHandler.API.Model.Data;

namespace BRITEVEX.DoorsGame.Controller
{
	/// <summary>
	/// The result is true when the flow ends through a popup, reward or inactive path, and false
	/// when loading the board or a pick fails, the outcome is unknown, or the controller dies
	/// during a pick request.
	/// </summary>
	public class DoorsGameMainFlowController : UIControllerWithResultBase<bool>
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(DoorsGameMainFlowController));

		private readonly IPresenterFactory _presenterFactory;
		private readonly IPickGameService _pickGameService;
		private readonly IPickGameProgressService _pickGameProgressService;
		private readonly IBundlesService _bundlesService;
		private readonly DoorsGameSettings _settings;
		private readonly IFeatureOfferService _featureOfferService;
		private readonly IControllerFactory _controllerFactory;
		private readonly DoorsGameCabinsProcessor _doorsGameCabinsProcessor;
		private readonly ICommandFactory _commandFactory;
		private readonly GenericCommandProxy _genericProxy;

		/// <summary>
		/// Created in InitDoorsGamePopup and handed to the presenters and the cabins processor;
		/// disposed in OnDispose.
		/// </summary>
		private DoorsGamePopupView _doorsGamePopup;
		/// <summary>
		/// An empty value means no wild card game to show; PrepareAdditionalRewards sets it and
		/// HandleAdditionalRewards reads it.
		/// </summary>
		private string _gameId = string.Empty;
		/// <summary>
		/// Captured in GoToNextCabin before the board is reloaded, then shown by
		/// HandleMilestoneReward once the transition animation has finished.
		/// </summary>
		private double _currentMilestoneReward;

		private DoorsGameHeaderDataPresenter _headerDataPresenter;
		private DoorsGamePopupStatusPresenter _popupStatusPresenter;
		private DoorsGameCabinLayoutPresenter _cabinLayoutPresenter;
		private DoorsGameProgressPresenter _progressPresenter;
		/// <summary>
		/// Set by PrepareAdditionalRewards for each pick and read by HandleAdditionalRewards to
		/// decide whether the extra tickets offer is triggered.
		/// </summary>
		private bool _needToShowOffer;

		public DoorsGameMainFlowController(IUIFactory uiFactory,
			IOverlayFactory overlayFactory,
			IPresenterFactory presenterFactory,
			IPickGameService pickGameService,
			IBundlesService bundlesService,
			DoorsGameSettings settings,
			IFeatureOfferService featureOfferService,
			IControllerFactory controllerFactory,
			DoorsGameCabinsProcessor cabinsProcessorFactory,
			IPickGameProgressService pickGameProgressService,
			ICommandFactory commandFactory,
			GenericCommandProxy genericProxy)
			: base(uiFactory, overlayFactory)
		{
			_presenterFactory = presenterFactory;
			_pickGameService = pickGameService;
			_bundlesService = bundlesService;
			_settings = settings;
			_featureOfferService = featureOfferService;
			_controllerFactory = controllerFactory;
			_doorsGameCabinsProcessor = cabinsProcessorFactory;
			_pickGameProgressService = pickGameProgressService;
			_commandFactory = commandFactory;
			_genericProxy = genericProxy;
		}

		/// <summary>
		/// Not stored: each access reads the cache, so after RetrieveBoardInfo reloads it every
		/// later read sees the new board.
		/// </summary>
		private PickGameBoardInfoModel BoardInfoModel => _pickGameService.GetCachedBoardInfo(PickGameType.Doors);

		private PickGameProgressInfoModel ProgressInfoModel => _pickGameProgressService.GetCachedProgressInfo(PickGameType.Doors);

		/// <summary>
		/// A click counts only when clicks are unblocked, it is on the active cabin and that door
		/// is not blocked. For example, with clicks unblocked and cabin 2 active, a tap on cabin 1
		/// is rejected.
		/// </summary>
		private bool CanAcceptClick(int cabinId, int doorPosition)
		{
			return !BoardInfoModel.AreClicksBlocked && cabinId == BoardInfoModel.CurrentActiveCabin
				&& !BoardInfoModel.IsDoorBlocked(doorPosition);
		}

		#region Controller

		protected override void OnInitialize()
		{
		}

		/// <summary>
		/// The overlay stays up from popup creation until the task from ViewContext.Show completes.
		/// If initialization stopped early, the controller returns without showing anything or
		/// completing.
		/// </summary>
		protected override async void OnStart()
		{
			using (OverlayFactory.Show(ViewContext))
			{
				await InitDoorsGamePopup();
				if (!IsControllerAlive)
				{
					return;
				}

				await ViewContext.Show(_doorsGamePopup, StopToken);
				Complete(true);
			}
		}

		#endregion

		#region Init

		/// <summary>
		/// The order matters: the view must exist before assets are applied and presenters bind to
		/// it. The processor gets the popup and stop token in InitControllers before it sets the
		/// cabin state. The presenters are filled from the board only after that state is ready.
		/// </summary>
		private async Task InitDoorsGamePopup()
		{
			_doorsGamePopup = await UIFactory.CreateAndInitializeAsync<DoorsGamePopupView>(StopToken);
			if (!IsControllerAlive)
			{
				return;
			}

			await _commandFactory.Get<IDynamicAssetsCustomizationCommand>()
				.CustomizeAsMedia(DoorsGameDynamicAssetsKeyFactory.CurrentBoardAssetKey(BoardInfoModel),
					DoorsGameDynamicAssetsComposer.HeaderAssets,
					_doorsGamePopup, 
					DynamicAssetsCustomizationStrategy.AtLeastOne, 
					StopToken);
			if (!IsControllerAlive)
			{
				return;
			}

			InitPresenters();
			InitControllers();

			await _doorsGameCabinsProcessor.SetInitialCabinsState(BoardInfoModel);
			if (!IsControllerAlive)
			{
				return;
			}

			_popupStatusPresenter.SetPopupMode(BoardInfoModel.Status);
			_headerDataPresenter.SetHeaderData(BoardInfoModel);
			_progressPresenter.RefreshProgressCabins(BoardInfoModel);

			// Subscribed last, so the intro cannot trigger the welcome flow before the presenters
			// have their data.
			_popupStatusPresenter.IntroFinished += ShowWelcomePopups;
			_popupStatusPresenter.InactiveStateClicked += OnInactiveStateClicked;
		}

		private void InitPresenters()
		{
			_headerDataPresenter = _presenterFactory.Create<DoorsGameHeaderDataPresenter, IDoorsGameHeaderDataView>(_doorsGamePopup);
			_cabinLayoutPresenter = _presenterFactory.Create<DoorsGameCabinLayoutPresenter, IDoorsGameCabinLayoutView>(_doorsGamePopup);
			_popupStatusPresenter = _presenterFactory.Create<DoorsGamePopupStatusPresenter, IDoorsGamePopupStatusView>(_doorsGamePopup);
			_progressPresenter = _presenterFactory.Create<DoorsGameProgressPresenter, IDoorsGameProgressView>(_doorsGamePopup);
		}

		/// <summary>
		/// Shows the tutorial only if it was not already shown, then the welcome popup. Door picks,
		/// the info button and transition events are hooked up only after these, so no pick is
		/// processed during the intro. Clicks are unblocked after that and the active cabin is
		/// highlighted.
		/// </summary>
		private async void ShowWelcomePopups(bool tutorialShown)
		{
			if (!tutorialShown)
			{
				await ShowGenericPopup(DoorsGamePopupType.TutorialView);
				if (!IsControllerAlive)
				{
					return;
				}
			}

			await ShowGenericPopup(DoorsGamePopupType.WelcomeView);
			if (!IsControllerAlive)
			{
				return;
			}

			_cabinLayoutPresenter.DoorPicked += ProcessDoorPick;
			_headerDataPresenter.InfoButtonClicked += OnInfoButtonClicked;
			_doorsGamePopup.TransitionAnimationFinished += ProceedArrivedCabin;
			BoardInfoModel.UnblockDoorsClicks();
			_cabinLayoutPresenter.RunShimmerOnCabin(BoardInfoModel.CurrentActiveCabin);
		}

		private void InitControllers()
		{
			_doorsGameCabinsProcessor.WithParams(_doorsGamePopup, StopToken);
		}

		/// <summary>
		/// Fetches a fresh board into the service cache. An Empty board is treated as a load
		/// failure: it logs, completes with false and returns false, so callers must stop on false.
		/// </summary>
		private async Task<bool> RetrieveBoardInfo()
		{
			await _pickGameService.GetBoardInfo(ProgressInfoModel.PickGameId, PickGameType.Doors);
			if (!IsControllerAlive)
			{
				return false;
			}

			if (BoardInfoModel == PickGameBoardInfoModel.Empty)
			{
				Log.Error(LogCategory.Feature, @"Doors Game: Config loaded error");
				Complete(false);
				return false;
			}

			return true;
		}

		#endregion

		#region PickLogic

		/// <summary>
		/// Clicks are blocked before the service request, so further taps fail CanAcceptClick until
		/// the outcome unblocks them. A rejected tap leaves the blocking state untouched.
		/// </summary>
		private async void ProcessDoorPick(int cabinId, int doorPosition)
		{
			if (!CanAcceptClick(cabinId, doorPosition))
			{
				Log.Info(LogCategory.Feature,
					$"Doors Game: Can't accept click - Cabin = {cabinId}, DoorPosition = {doorPosition}, AreClicksBlocked = {BoardInfoModel.AreClicksBlocked}");
				return;
			}

			BoardInfoModel.BlockAllClicks();
			Log.Info(LogCategory.Feature, $"Doors Game: Door picked. ItemId = {doorPosition}");

			PickGamePickItemModel pickResult;
			using (OverlayFactory.Show(ViewContext))
			{
				pickResult = await _pickGameService.PickItem(
					ProgressInfoModel.PickGameId, doorPosition, PickGameType.Doors);
				if (!IsControllerAlive)
				{
					Complete(false);
					return;
				}

				if (pickResult == PickGamePickItemModel.Empty)
				{
					Log.Error(LogCategory.Feature, "Doors Game: Getting pick result failed");
					Complete(false);
					return;
				}

				// Marks the picked position as blocked with its real result, so that door cannot
				// be picked again on this board.
				BoardInfoModel.BlockDoor(pickResult.Item.Position, pickResult.RealPickResult);
			}

			await HandlePickResult(pickResult);
		}

		/// <summary>
		/// On the last board a Special item is revealed as a SecretDoor; otherwise the real result
		/// is shown. Reward flags are prepared before the outcome is handled. Only a false outcome,
		/// meaning the session is not continuing or waiting for a cabin transition, leads on to the
		/// offer, the wild card and completion.
		/// </summary>
		private async Task HandlePickResult(PickGamePickItemModel pickDoorResult)
		{
			PickGameItemType prizeToShow = (BoardInfoModel.IsLastBoard &&
			                                pickDoorResult.RealPickResult == PickGameItemType.Special)
				? PickGameItemType.SecretDoor
				: pickDoorResult.RealPickResult;
			await _cabinLayoutPresenter.ShowPickResult(prizeToShow, pickDoorResult.Item.Position,
				BoardInfoModel.CurrentActiveCabin);
			if (!IsControllerAlive)
			{
				return;
			}

			PrepareAdditionalRewards(pickDoorResult);
			bool waitingAdditionalRewards = await HandlePickOutcome(pickDoorResult);
			if (!IsControllerAlive)
			{
				return;
			}

			if (!waitingAdditionalRewards)
			{
				await HandleAdditionalRewards();
			}
		}

		/// <summary>
		/// The feature offer is awaited first. The wild card is then requested through the generic
		/// command proxy by module and command name, with no await. Complete(true) follows.
		/// </summary>
		private async Task HandleAdditionalRewards()
		{
			if (_needToShowOffer)
			{
				var offerData = new FeatureOfferData(FeatureOfferTrigger.BonusGameFlow, FeatureOfferType.ExtraTickets,
					-1, FeatureOfferDisplayType.PopupGeneral, string.Empty, -1);

				await _featureOfferService.Trigger(offerData, StopToken);
				if (!IsControllerAlive)
				{
					return;
				}
			}

			if (_gameId != string.Empty)
			{
				ShowWildCardContext context = new ShowWildCardContext(ViewContext.CreateChild(), WildCardPlayMode.Single, new[] { _gameId });
				_genericProxy.Execute("BRITEVEX.SlotoCardsV2", "ShowWildCard", context);
			}

			Complete(true);
		}

		/// <summary>
		/// An offer is needed when an extra pick was used and fewer extra picks remain than the
		/// configured trigger. With a trigger of 2, one remaining pick sets the flag and two do
		/// not. The wild card is the reward with the SkuId shown, and a game id is taken only if it
		/// is a mini-game reward. Otherwise _gameId keeps its previous value.
		/// </summary>
		private void PrepareAdditionalRewards(PickGamePickItemModel pickResult)
		{
			_needToShowOffer = pickResult.ExtraPickUsed
			                   && pickResult.ExtraPicksAmount < _settings.DoorsOfferExtraTicketsTriggerAmount;

			PickGameBaseRewardModel wildCard = pickResult.RewardInfoList.FirstOrDefault(reward=>reward.SkuId == "74");
			if (wildCard != null && wildCard is PickGameMiniGameRewardModel)
			{
				_gameId = (wildCard as PickGameMiniGameRewardModel).RewardResult.GameId;
			}
		}

		/// <summary>
		/// A true result means the flow goes on without finishing: either another pick in this
		/// cabin or a pending cabin transition. Unknown logs, completes with false and falls
		/// through to false.
		/// </summary>
		private Task<bool> HandlePickOutcome(PickGamePickItemModel pickDoorResult)
		{
			switch (pickDoorResult.Outcome)
			{
				case PickItemOutcome.NextBoard:
					return BoardInfoModel.IsLastBoard ? FinishFeature() : GoToNextCabin();

				case PickItemOutcome.Default:
					return ContinueCurrentSession(pickDoorResult.ExtraPicksAmount);

				case PickItemOutcome.SessionComplete:
					return FinishCurrentSession(pickDoorResult);

				case PickItemOutcome.Unknown:
					Log.Error(LogCategory.Feature, "Doors Game: Unknown HandlePickOutcome!");
					Complete(false);
					break;
			}

			return Task.FromResult(false);
		}
		
		/// <summary>
		/// Unblocks clicks first, so the player can pick again. With extra tickets the header shows
		/// the full count during the activation popup, then one fewer. For example, 3 is shown as 3
		/// and then 2. Every live path returns true, so the caller does not finish.
		/// </summary>
		private async Task<bool> ContinueCurrentSession(int extraTicketsAmount)
		{
			if (!IsControllerAlive)
			{
				return false;
			}

			BoardInfoModel.UnblockDoorsClicks();
			if (extraTicketsAmount == 0)
			{
				Log.Info(LogCategory.Feature, "Doors Game: ContinueCurrentSession with 0 ExtraTickets!");
				return true;
			}

			_headerDataPresenter.SetExtraTicketsCount(extraTicketsAmount);
			await ShowPopupWithExtraTickets(extraTicketsAmount);
			if (!IsControllerAlive)
			{
				return false;
			}

			_headerDataPresenter.SetExtraTicketsCount(extraTicketsAmount - 1);
			return true;
		}

		/// <summary>
		/// Each reward path shows its popup and yields false, so the caller goes on to additional
		/// rewards and completion. Item types not listed yield false with no popup.
		/// </summary>
		private Task<bool> FinishCurrentSession(PickGamePickItemModel pickDoorResult)
		{
			switch (pickDoorResult.RealPickResult)
			{
				case PickGameItemType.Empty:
					return ShowGenericPopup(DoorsGamePopupType.LoseView);
				
				case PickGameItemType.CoinsSmall:
					return HandleSmallPrize(pickDoorResult.RewardAmount);

				case PickGameItemType.Gems:
					return HandleGemsPrize(pickDoorResult.RewardAmount);

				case PickGameItemType.Cards:
					return ShowGenericPopup(DoorsGamePopupType.CardsWinView);

				case PickGameItemType.MilestoneUpgrade:
					return HandleMilestoneUpgradeReward();

				default:
					return Task.FromResult(false);
			}
		}

		/// <summary>
		/// The reward id comes from the board reward when the current milestone board is the last
		/// one, and otherwise from the previous sub-cycle reward. The amount is read from the
		/// bundle's SKU unit with the id shown. If the bundle or unit is not found, 0 is shown. It
		/// returns false whether or not the controller is still alive.
		/// </summary>
		private async Task<bool> HandleMilestoneUpgradeReward()
		{
			PickGameBoardShortInfoModel nextMilestone = BoardInfoModel.CurrentMilestoneBoard;
			string milestoneRewardId = nextMilestone.IsLastBoard
				? nextMilestone.BoardReward.Id
				: nextMilestone.PreviousSubCycleReward.Id;
			BundleModel[] milestoneReward = await _bundlesService.GetBundlesList(new[] { milestoneRewardId });
			if (!IsControllerAlive)
			{
				Log.Info(LogCategory.Feature, @"Doors Game: HandleMilestoneUpgradeReward failed");
			}
			else
			{
				BundleModel foundBundleModel = milestoneReward != null
					? milestoneReward.FirstOrDefault(b => b.Id == milestoneRewardId)
					: BundleModel.Empty;
				BundleSkuUnitModel skuUnit = foundBundleModel != null
					? foundBundleModel.AllSkuUnits.FirstOrDefault(b => b.SkuId == "112")
					: BundleSkuUnitModel.Empty;
				double rewardAmount = skuUnit != null ? (skuUnit.Data as SkuDataAmountModel).Amount : 0;

				await ShowPopupWithCoinsReward(DoorsGamePopupType.MilestoneUpgradeWinView, rewardAmount);
			}

			return false;
		}

		private async Task<bool> HandleSmallPrize(double coinsAmount)
		{
			await ShowPopupWithCoinsReward(DoorsGamePopupType.CoinsWinView, coinsAmount);
			return false;
		}

		private async Task<bool> HandleGemsPrize(double rewardAmount)
		{
			await ShowPopupWithGemsReward(DoorsGamePopupType.GemsWinView, rewardAmount);
			return false;
		}

		#endregion
		
		/// <summary>
		/// Advances the cabin in the current model and shows the go-next popup. It reads the coins
		/// reward and active cabin before reloading, because the reload replaces the cached model.
		/// The active cabin is restored on the new model before the cabins are rebuilt. It returns
		/// true because the flow resumes in ProceedArrivedCabin when the transition animation ends.
		/// </summary>
		private async Task<bool> GoToNextCabin()
		{
			if (!IsControllerAlive)
			{
				return false;
			}

			BoardInfoModel.ProcessNextCabin();
			await ShowGenericPopup(DoorsGamePopupType.GoNextCabinView);
			if (!IsControllerAlive)
			{
				return false;
			}

			_currentMilestoneReward = BoardInfoModel.CurrentBoard.CoinsReward;
			int activeCabin = BoardInfoModel.CurrentActiveCabin;
			using (OverlayFactory.Show(ViewContext))
			{
				bool success = await RetrieveBoardInfo();
				if (!IsControllerAlive || !success)
				{
					return false;
				}
				BoardInfoModel.SetCurrentActiveCabin(activeCabin);

				await _doorsGameCabinsProcessor.InitCabins(BoardInfoModel);
				if (!IsControllerAlive)
				{
					return false;
				}
			}

			_progressPresenter.CompleteCurrentProgressCabin(BoardInfoModel);
			_doorsGameCabinsProcessor.ShowTransitionAnimation(BoardInfoModel);

			return true;
		}
		
		/// <summary>
		/// The inactive popup ends the whole flow with true once it closes.
		/// </summary>
		private async void OnInactiveStateClicked()
		{
			await ShowGenericPopup(DoorsGamePopupType.InactiveView);
			Complete(true);
		}

		/// <summary>
		/// Ignored while clicks are blocked, so the tutorial cannot open in the middle of a pick or
		/// a transition.
		/// </summary>
		private async void OnInfoButtonClicked()
		{
			if (BoardInfoModel.AreClicksBlocked)
			{
				return;
			}

			await ShowGenericPopup(DoorsGamePopupType.TutorialView);
		}

		/// <summary>
		/// Runs after the cabin transition animation. It updates the layout and progress, shows any
		/// milestone reward, and may reset cabin state and transitions. The board status then
		/// decides: NotCompleted continues the session; any other status shows the lose popup and
		/// then the additional rewards and completion.
		/// </summary>
		private async void ProceedArrivedCabin()
		{
			_cabinLayoutPresenter.HideLastCabinIfNeeded(BoardInfoModel);
			_progressPresenter.ResetProgressForArrivedCabin(BoardInfoModel);

			await HandleMilestoneReward();
			if (!IsControllerAlive)
			{
				return;
			}

			if (BoardInfoModel.IsLastActiveCabin(4))
			{
				await _doorsGameCabinsProcessor.SetInitialCabinsState(BoardInfoModel);
				if (!IsControllerAlive)
				{
					return;
				}

				_cabinLayoutPresenter.UpdateTransitionsStatus(BoardInfoModel);
			}

			if (BoardInfoModel.Status == BoardStatus.NotCompleted)
			{
				await ContinueCurrentSession(BoardInfoModel.ExtraPicksAmount);
			}
			else
			{
				await ShowGenericPopup(DoorsGamePopupType.LoseView);
				if (!IsControllerAlive)
				{
					return;
				}

				await HandleAdditionalRewards();
			}
		}

		/// <summary>
		/// The grand win shows the board's total coins reward and returns false, so additional
		/// rewards and completion follow.
		/// </summary>
		private async Task<bool> FinishFeature()
		{
			double rewardCoins = BoardInfoModel.CoinsRewardAmount;
			await ShowPopupWithCoinsReward(DoorsGamePopupType.GrandWinView, rewardCoins);
			return false;
		}

		/// <summary>
		/// Only the first board of a sub-cycle gives a milestone reward. The popup uses the
		/// invisible showing behavior, and the current cabin's doors are revealed after it closes.
		/// </summary>
		private async Task HandleMilestoneReward()
		{
			if (!BoardInfoModel.CurrentBoard.IsFirstBoardInSubCycle)
			{
				return;
			}

			await ShowPopupWithCoinsReward(DoorsGamePopupType.MilestoneWinView, _currentMilestoneReward,
				SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.InvisibleShowingBehavior());
			if (!IsControllerAlive)
			{
				return;
			}

			_cabinLayoutPresenter.ShowDoorsOnCurrentCabin(BoardInfoModel);
		}

		/// <summary>
		/// Always yields false, so the outcome paths that end here lead on to completion. Generic
		/// popups carry no reward amount.
		/// </summary>
		private async Task<bool> ShowGenericPopup(DoorsGamePopupType type)
		{
			await ShowPopup(new DoorsGamePopupsControllerParameters(DoorsGamePopupGroup.Generic, 0, type,
				DoorsGameDynamicAssetsKeyFactory.CurrentBoardAssetKey(BoardInfoModel)));
			return await Task.FromResult(false);
		}
		
		/// <summary>
		/// A null showingBehavior is passed through as is to the popup parameters.
		/// </summary>
		private Task ShowPopupWithCoinsReward(DoorsGamePopupType type, double rewardAmount, IShowingBehavior<AbstractNode> showingBehavior = null)
		{
			return ShowPopup(new DoorsGamePopupsControllerParameters(DoorsGamePopupGroup.WithCoinsReward, rewardAmount, type,
				 DoorsGameDynamicAssetsKeyFactory.CurrentBoardAssetKey(BoardInfoModel), 0, showingBehavior));
		}

		private Task ShowPopupWithGemsReward(DoorsGamePopupType type, double rewardAmount, IShowingBehavior<AbstractNode> showingBehavior = null)
		{
			return ShowPopup(new DoorsGamePopupsControllerParameters(DoorsGamePopupGroup.WithGemsReward, rewardAmount, type,
				 DoorsGameDynamicAssetsKeyFactory.CurrentBoardAssetKey(BoardInfoModel), 0, showingBehavior));
		}

		/// <summary>
		/// The ticket count goes in the argument that the reward popups set to 0, and the amount
		/// stays 0.
		/// </summary>
		private Task ShowPopupWithExtraTickets(int extraTicketsCount)
		{
			return ShowPopup(new DoorsGamePopupsControllerParameters(DoorsGamePopupGroup.ExtraTickets, 0,
				DoorsGamePopupType.ExtraTicketsActivationView, 
				DoorsGameDynamicAssetsKeyFactory.CurrentBoardAssetKey(BoardInfoModel), extraTicketsCount));
		}

		/// <summary>
		/// Each popup runs as a child DoorsGamePopupsController built with the given parameters;
		/// callers await only its completion, not its bool result.
		/// </summary>
		private Task ShowPopup(DoorsGamePopupsControllerParameters parameters)
		{
			return this.CreateAndAddController<DoorsGamePopupsController, bool>(_controllerFactory, OverlayFactory,
				cf =>
					cf.CreateEx<DoorsGamePopupsController, DoorsGamePopupsControllerParameters>(parameters));
		}

		#region Dispose

		protected override void OnStop()
		{
		}

		/// <summary>
		/// Each presenter and the popup are null-checked because dispose can run before
		/// initialization created them; all five event subscriptions are removed here.
		/// </summary>
		protected override void OnDispose()
		{
			if (_popupStatusPresenter != null)
			{
				_popupStatusPresenter.IntroFinished -= ShowWelcomePopups;
			}

			if (_doorsGamePopup != null)
			{
				_doorsGamePopup.TransitionAnimationFinished -= ProceedArrivedCabin;
				_doorsGamePopup.Dispose();
			}

			if (_headerDataPresenter != null)
			{
				_headerDataPresenter.InfoButtonClicked -= OnInfoButtonClicked;
			}

			if (_cabinLayoutPresenter != null)
			{
				_cabinLayoutPresenter.DoorPicked -= ProcessDoorPick;
			}

			if (_popupStatusPresenter != null)
			{
				_popupStatusPresenter.InactiveStateClicked -= OnInactiveStateClicked;
			}
		}

		#endregion
	}
}
