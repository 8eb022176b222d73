/*
 * Runs a pick-item board game popup from loading to completion. OnStart loads the board through
 * the service and remote assets, builds the main popup, and builds a jackpot child controller when
 * the board has a jackpot. Without a jackpot the popup is shown at once; with one, StartFeature
 * waits for the JackpotInitialized event. Each click sends a pick to the service, applies coin
 * rewards, plays the result animations and popups in order, and then uses the outcome to re-arm
 * clicks, finish the board, or complete the controller. Nearly every await is followed by an
 * IsControllerAlive check, because the controller can be stopped or completed while it waits.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using EventBus.Extensions.RemoteApi;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.BlastGame.Command;
using BRITEVEX.BlastGame.Enum;
using BRITEVEX.BlastGame.Model;
using BRITEVEX.BlastGame.Service;
using BRITEVEX.BlastGame.UI;
using BRITEVEX.BlastGame.UI.Popups;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.FeatureOffer.API;
using BRITEVEX.PickGame.API.Enum;
using BRITEVEX.PickGame.API.Model;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SlotoCardsV2.API.WildCard;
using XLog;

namespace BRITEVEX.BlastGame.Controller
{
    public class BlastGamePopupController : UIControllerWithResultBase<Unit, AbstractNode>
    {
        static readonly Logger Log = LogManager.Default.GetLogger("BlastGamePopupController");

        /// <summary>
        /// Reads the service's cached model on every access, so once PrepareBoard runs again, every
        /// later read sees the newly loaded board.
        /// </summary>
        BlastGameFeatureModel BlastGameFeatureModel => _blastGameService.GetCachedBoardInfo;

        readonly IBlastGameService _blastGameService;
        readonly IRemoteAssetsHandler _assetsHandler;
        readonly BlastGameSettings _blastGameSettings;
        readonly IBalanceProvider _balanceProvider;
        readonly IFeatureOfferService _featureOfferService;
        readonly ICommandFactory _commandFactory;
        readonly IControllerFactory _controllerFactory;
        readonly GenericCommandProxy _genericProxy;

        BlastGamePopup _blastGamePopup;
        /// <summary>
        /// Set by WithParameters and sent with both the board request and every pick, so it must be
        /// set before the controller starts.
        /// </summary>
        long _pickGameId;
        BlastGameJackpotController _jackpotController;

        public BlastGamePopupController(
            IUIFactory uiFactory,
            IOverlayFactory overlayFactory,
            IBlastGameService blastGameService,
            IRemoteAssetsHandler assetsHandler,
            IBalanceProvider balanceProvider,
            IFeatureOfferService featureOfferService,
            BlastGameSettings blastGameSettings,
            ICommandFactory commandFactory,
            IControllerFactory controllerFactory,
            GenericCommandProxy genericProxy) : base(uiFactory, overlayFactory)
        {
            _blastGameService = blastGameService;
            _assetsHandler = assetsHandler;
            _balanceProvider = balanceProvider;
            _featureOfferService = featureOfferService;
            _blastGameSettings = blastGameSettings;
            _commandFactory = commandFactory;
            _controllerFactory = controllerFactory;
            _genericProxy = genericProxy;
        }

        public override bool HasFastInitialization => true;

        protected override void OnInitialize()
        {
        }

        protected override async void OnStart()
        {
            // The overlay is removed when the using block exits, including on the early returns.
            using (OverlayFactory.Show(ViewContext))
            {
                // PrepareBoard already completes the controller on a load failure; the liveness
                // check covers a stop that happened while it was loading.
                if (!await PrepareBoard() || !IsControllerAlive) 
                    return;

                // The jackpot setup needs the finished popup, because its parameters bind the
                // popup's methods as callbacks.
                await InitBlastGamePopup().ThenAsync(InitJackpots, StopToken);

                if (!IsControllerAlive)
                    return;
            }

            // With a jackpot, StartFeature runs instead from the jackpot controller's
            // JackpotInitialized event.
            if (!BlastGameFeatureModel.HasJackpot) 
                StartFeature();
        }

        /// <summary>
        /// Completes the controller only after ShowPopup returns, so the result is delivered when
        /// the main popup's showing ends.
        /// </summary>
        async void StartFeature()
        {
            await this.ShowPopup(_blastGamePopup);
            Complete(Unit.Nothing);
        }

        /// <summary>
        /// Fluent setter that returns this so the call can be chained onto controller creation.
        /// </summary>
        public BlastGamePopupController WithParameters(int id)
        {
            _pickGameId = id;
            return this;
        }

        /// <summary>
        /// Returns false in three cases: the controller died, the model is the Empty sentinel, or
        /// the assets failed to load. Only the last two complete the controller. FinishBlastGame
        /// also calls this to load the next board and ignores the result.
        /// </summary>
        public async Task<bool> PrepareBoard()
        {
            await _blastGameService.GetBoardInfo(_pickGameId, StopToken);
            
            if (!IsControllerAlive) 
                return false;

            if (BlastGameFeatureModel == BlastGameFeatureModel.Empty)
            {
                Log.Error(LogCategory.Feature, "BlastGame: Config loading error");
                Complete(Unit.Nothing);
                return false;
            }

            var resourceLoaded = await _assetsHandler.RequestAndWait("blast_game", StopToken);
            
            if (!IsControllerAlive) 
                return false;

            if (!resourceLoaded)
            {
                Log.Error(LogCategory.Feature, "BlastGame: Resources not loaded");
                Complete(Unit.Nothing);
                return false;
            }

            return true;
        }

        async Task InitBlastGamePopup()
        {
            // The main board has no text assets; MainBoardImageAssetsList is required media, and
            // AdditionalImageAssets is passed as the optional set.
            _blastGamePopup = await PreparePopup<BlastGamePopup>(
                BlastGamePopupCustomizationType.TextAndImage, 
                BlastGameFeatureModel.BoardInfoModel.AssetId, 
                Array.Empty<string>(),
                BlastGameDynamicAssetsComposer.MainBoardImageAssetsList,
                BlastGameDynamicAssetsComposer.AdditionalImageAssets);

            if (!IsControllerAlive)
                return;

            _blastGamePopup.SetData(BlastGameFeatureModel);
            // This subscription is dropped by each click and restored only for an extra pick, so
            // the board accepts one pick at a time.
            _blastGamePopup.ItemClicked += ProcessItemClick;
            SetPopupStatus();
        }

        async Task InitJackpots()
        {
            if (!BlastGameFeatureModel.HasJackpot || !IsControllerAlive) 
                return;

            // Jackpot mode is set before the jackpot controller is built, so the popup is already
            // configured when the controller starts calling back into it.
            _blastGamePopup.SetJackpotMode();
            
            var parameters = new BlastGameJackpotControllerParameters(
                BlastGameFeatureModel,
                _blastGamePopup.SetJackpot,
                _blastGamePopup.PrepareJackpotSymbol,
                _blastGamePopup.SetDestionationJackpotSymbolFlyPosition);

            _jackpotController = await _controllerFactory
                .CreateEx<BlastGameJackpotController, BlastGameJackpotControllerParameters>(parameters)
                .WithContext(ViewContext)
                .BuildAsync();
            
            _jackpotController.JackpotFailed += OnJackpotFailed;
            _jackpotController.JackpotInitialized += StartFeature;
            
            // Registers the jackpot controller with this controller after both event handlers are
            // attached.
            AddController(_jackpotController);
        }

        void OnJackpotFailed()
        { 
            Complete(Unit.Nothing);
        }

        /// <summary>
        /// An inactive board opens in preview mode and only offers the go-back path; an active
        /// board gets the one-time tutorial when it opens.
        /// </summary>
        void SetPopupStatus()
        {
            if (BlastGameFeatureModel.BoardInfoModel.Status == BoardStatus.Inactive)
            {
                _blastGamePopup.SetPreviewMode();
                _blastGamePopup.Opened += OnInactiveBlastGameOpened;
                return;
            }
            
            _blastGamePopup.Opened += OnBlastGameOpened;
        }

        async void OnInactiveStateClicked()
        {
            // Unsubscribes first so that a second click on the inactive state cannot open another
            // go-back popup while one is showing.
            _blastGamePopup.InactiveStateClicked -= OnInactiveStateClicked;
            await ShowGoBackPopup();
            Complete(Unit.Nothing);
        }

        void OnInactiveBlastGameOpened()
        {
            // The click handler is attached only once the popup has opened, so clicks before that
            // are not handled.
            _blastGamePopup.InactiveStateClicked += OnInactiveStateClicked;
        }

        async void OnBlastGameOpened()
        {
            // The tutorial flag is saved only after the welcome popup's Show returns. If the
            // controller dies before that, the tutorial will be shown again next time.
            if (_blastGameSettings.WasTutorialShown == false)
            {
                using (OverlayFactory.Show(ViewContext))
                {
                    var popup = await PreparePopup<BlastGameWelcomePopup>(
                        BlastGamePopupCustomizationType.TextAndImage, 
                        BlastGameFeatureModel.BoardInfoModel.AssetId, 
                        Array.Empty<string>(),
                        BlastGameDynamicAssetsComposer.WelcomePopupImageAssets);

                    if (!IsControllerAlive)
                        return;

                    await ViewContext.Show<Unit, AbstractNode>(popup, StopToken, SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.InvisibleShowingBehavior());
                    _blastGameSettings.SetTutorialWasShown();
                }
            }
        }

        async Task ShowGoBackPopup()
        {
            var popup = await PreparePopup<BlastGameGoBackPopup>(
                BlastGamePopupCustomizationType.Text, 
                BlastGameFeatureModel.BoardInfoModel.AssetId, 
                BlastGameDynamicAssetsComposer.GoBackPopupTextAssets);
            
            if (!IsControllerAlive)
                return;
            
            await ViewContext.Show<Unit, AbstractNode>(popup, StopToken, SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.InvisibleShowingBehavior());
        }

        protected override void OnStop()
        {
        }

        /// <summary>
        /// Detaches every handler this class may have attached, then disposes the popup and nulls
        /// it so that a repeated dispose skips this block.
        /// </summary>
        protected override void OnDispose()
        {
            if (_blastGamePopup != null)
            {
                _blastGamePopup.Opened -= OnBlastGameOpened;
                _blastGamePopup.Opened -= OnInactiveBlastGameOpened;
                _blastGamePopup.ItemClicked -= ProcessItemClick;
                _blastGamePopup.InactiveStateClicked -= OnInactiveStateClicked;
                _blastGamePopup.Dispose();
                _blastGamePopup = null;
            }

            if (_jackpotController != null)
            {
                _jackpotController.JackpotFailed -= OnJackpotFailed;
                _jackpotController.JackpotInitialized -= StartFeature;
            }
        }

        async void ProcessItemClick(int itemPosition)
        {
            Log.Info(LogCategory.Feature, $"BlastGame: Item picked. ItemId = {itemPosition}");
            // Detached before the request so that further clicks are ignored while the pick and
            // its animations run.
            _blastGamePopup.ItemClicked -= ProcessItemClick;
            
            PickGamePickItemModel pickItemResult;
            
            using (OverlayFactory.Show(ViewContext))
            {
                var message = await _blastGameService.PickItem(_pickGameId, itemPosition);
                pickItemResult = message;

                // Either failure completes the controller; the using block still removes the
                // overlay on return.
                if (!IsControllerAlive || message == PickGamePickItemModel.Empty)
                {
                    Log.Error(LogCategory.Feature, "BlastGame: PickGamePickItemModel is Empty");
                    Complete(Unit.Nothing);
                    return;
                }
            }

            // The coin reward is added to the balance before the animations play, so it is not
            // lost if the controller stops mid-animation.
            if (pickItemResult.HasCoinsReward)
            {
                UpdateUserBalance(pickItemResult.RewardAmount);
            }
            
            // The jackpot controller is null when the board has no jackpot, and the
            // null-conditional skips it.
            _jackpotController?.HandleJackpot(pickItemResult);
            
            // Order: pick animation, jackpot collection, jackpot display, then the result popup.
            // The ?? Task.CompletedTask lets the chain continue when there is no jackpot
            // controller.
            await _blastGamePopup.ShowPickResult(pickItemResult)
                .ThenAsync(() => _jackpotController?.CollectJackpotItem(pickItemResult) ?? Task.CompletedTask, StopToken)
                .ThenAsync(() => _jackpotController?.ShowJackpot(pickItemResult) ?? Task.CompletedTask, StopToken)
                .ThenAsync(() => ShowPickResultPopup(pickItemResult), StopToken);
            
            if (!IsControllerAlive)
                return;
            
            await HandlePickOutcome(pickItemResult);
        }
        
        /// <summary>
        /// Ignores zero and negative amounts. For example, with a real balance of 1000 and a delta
        /// of 250, the silent setter receives 1250 with delta 250, and then DecreaseDelta(250) is
        /// called.
        /// </summary>
        void UpdateUserBalance(double delta)
        {
            if (delta > 0)
            {
                _balanceProvider.Balance.SetRealBalanceSilent(_balanceProvider.Balance.RealBalance + delta, delta);                
                _balanceProvider.Balance.DecreaseDelta(delta);
            }
        }
        
        async Task HandlePickOutcome(PickGamePickItemModel pickResult)
        {
            // Each outcome except ExtraPickReward ends the controller. ExtraPickReward restores
            // the click handler instead, so the board stays playable.
            var pickOutcome = pickResult.Outcome;
            
            Log.Info($"{nameof(HandlePickOutcome)} called. Outcome = {pickOutcome}");
            
            switch (pickOutcome)
            {
                case PickItemOutcome.BoardFinished:
                    // Completes only after the completion sequence (next-board preview, popups,
                    // offer and wild card) has finished.
                    await FinishBlastGame(pickResult);
                    Complete(Unit.Nothing);
                    break;
                    
                case PickItemOutcome.ExtraPickReward:
                    
                    await _blastGamePopup.ActivateExtraPick();
                    // The controller may have ended during the animation (its popup released).
                    if (!IsControllerAlive)
                        return;
                    // Restores the click subscription that ProcessItemClick removed, allowing
                    // exactly one more pick.
                    _blastGamePopup.ItemClicked += ProcessItemClick;
                    break;
                    
                case PickItemOutcome.Restart:
                    
                    // A restart may trigger the offer first; the controller is completed in every
                    // case afterwards.
                    await ShowBlastOffer(pickResult);
                    Complete(Unit.Nothing);
                    break;
                    
                case PickItemOutcome.Unknown:
                    
                    Log.Error(LogCategory.Feature, "BlastGame: Unknown HandlePickOutcome!");
                    Complete(Unit.Nothing);
                    break;
            }
        }

        async Task FinishBlastGame(PickGamePickItemModel pickResult)
        {
            // The completion popup is built before PrepareBoard replaces the cached model, so
            // IsLastBoard refers to the board that was just finished.
            var boardCompletedPopup = await CreateBoardCompletedPopup();

            if (!IsControllerAlive)
                return;
            
            // Reloads the cached model; from here on BlastGameFeatureModel describes the next
            // board, which the preview shows.
            await PrepareBoard();

            if (!IsControllerAlive)
                return;
            
            await _blastGamePopup.ShowNextBoardPreview(BlastGameFeatureModel);
            
            if (!IsControllerAlive)
                return;
            
            await ViewContext.Show<Unit, AbstractNode>(boardCompletedPopup, StopToken, null);
            // Disposed right after showing, because this popup is not stored in a field and
            // nothing else releases it.
            boardCompletedPopup.Dispose();
            
            if (!IsControllerAlive)
                return;
            
            await ShowBlastOffer(pickResult);
            
            // FirstOrDefault yields null when no reward matches, and the type check below is false
            // for null, so the wild card step is skipped.
            var wildCardRewardModel = pickResult.RewardInfoList.FirstOrDefault(reward => reward.SkuId == "74");
            
            if (wildCardRewardModel is PickGameMiniGameRewardModel)
            {
                var gameId = (wildCardRewardModel as PickGameMiniGameRewardModel).RewardResult.GameId;
                // The wild card gets a child view context and a single-element game id array taken
                // from the matched reward's result.
                var context = new ShowWildCardContext(ViewContext.CreateChild(), WildCardPlayMode.Default, new [] {gameId});
                _genericProxy.Execute("BRITEVEX.SlotoCardsV2", "ShowWildCard", context);
            }
        }

        async Task ShowBlastOffer(PickGamePickItemModel pickResult)
        {
            // Returns early unless an extra pick was used during this game.
            if (!IsControllerAlive || pickResult.ExtraPickUsed == false)
                return;
            
            // Triggers the offer only below the configured threshold. For example, with
            // TriggerExtraPicksAmount 2, an ExtraPicksAmount of 1 triggers it and 2 does not.
            if (pickResult.ExtraPicksAmount < _blastGameSettings.TriggerExtraPicksAmount)
            {
                var offerData = new FeatureOfferData(FeatureOfferTrigger.OnGameEnter, FeatureOfferType.ToysHouse, -1, FeatureOfferDisplayType.Popup);
                await _featureOfferService.Trigger(offerData, StopToken);
            }
        }

        async Task ShowPickResultPopup(PickGamePickItemModel pickInfo)
        {
            PopupV3<Unit> pickResultPopup = null;
            
            // Only a Star on a Restart outcome produces a lose popup. Any other Star, or any
            // unlisted item type, leaves the popup null, and nothing is shown.
            switch (pickInfo.Item.Type)
            {
                case PickGameItemType.Star:
                    
                    if (pickInfo.Outcome == PickItemOutcome.Restart)
                    {
                        pickResultPopup = await PreparePopup<BlastGameLosePopup>(
                            BlastGamePopupCustomizationType.Text, 
                            BlastGameFeatureModel.BoardInfoModel.AssetId, 
                            Array.Empty<string>());                        
                    }
                    break;
                    
                case PickGameItemType.SmallWin:
                    
                    pickResultPopup = await CreateSmallWinPopup(pickInfo);
                    break;
                    
                case PickGameItemType.GrandPrize:

                    pickResultPopup = await CreateGrandPrizePopup(pickInfo.RewardAmount);
                    break;
            }

            if (pickResultPopup != null)
            {
                await ViewContext.Show<Unit, AbstractNode>(pickResultPopup, StopToken, null);
                // Each result popup is disposed right after its Show returns.
                pickResultPopup.Dispose();
            }
        }

        async Task<PopupV3<Unit>> CreateGrandPrizePopup(double reward)
        {
            BlastGameBigWinPopup popup;
            
            // The last board gets the super win popup with its own text assets; other boards get
            // the grand win popup. Both use the same image assets.
            if (BlastGameFeatureModel.BoardInfoModel.IsLastBoard)
            {
                popup = await PreparePopup<BlastGameSuperWinPopup>(
                    BlastGamePopupCustomizationType.TextAndImage, 
                    BlastGameFeatureModel.BoardInfoModel.AssetId, 
                    BlastGameDynamicAssetsComposer.SuperWinPopupTextAssets,
                    BlastGameDynamicAssetsComposer.GrandWinPopupImageAssets);
            }
            else
            {
                popup = await PreparePopup<BlastGameGrandWinPopup>(
                    BlastGamePopupCustomizationType.TextAndImage, 
                    BlastGameFeatureModel.BoardInfoModel.AssetId, 
                    BlastGameDynamicAssetsComposer.GrandWinPopupTestAssets,
                    BlastGameDynamicAssetsComposer.GrandWinPopupImageAssets);
            }
            
            // The null-conditional is needed because PreparePopup returns null when the controller
            // died right after the popup was created.
            popup?.SetCoins(reward);
            return popup;
        }

        async Task<PopupV3<Unit>> CreateSmallWinPopup(PickGamePickItemModel pickInfo)
        {
            // Unlike the other popups, this one skips asset customization and takes its whole
            // state from the pick result.
            var popup = await UIFactory.CreateAndInitializeAsync<BlastGameSmallWinPopup>(StopToken);
            popup.SetState(pickInfo);
            return popup;
        }

        async Task<PopupV3<Unit>> CreateBoardCompletedPopup()
        {
            // The last board offers going again; other boards announce the next board.
            if (BlastGameFeatureModel.BoardInfoModel.IsLastBoard)
            {
                return await PreparePopup<BlastGameGoAgainPopup>(
                    BlastGamePopupCustomizationType.Text, 
                    BlastGameFeatureModel.BoardInfoModel.AssetId, 
                    BlastGameDynamicAssetsComposer.GoNextCycleTestAssets);
            }
            
            return await PreparePopup<BlastGameGoNextBoardPopup>(
                BlastGamePopupCustomizationType.Text, 
                BlastGameFeatureModel.BoardInfoModel.AssetId, 
                Array.Empty<string>());
        }

        /// <summary>
        /// Creates the popup, then customizes its required text and/or media according to
        /// customizationType, then applies optional media. It returns null only when the controller
        /// died right after creation. When customization fails or the controller dies later, it
        /// completes the controller but still returns the popup.
        /// </summary>
        async Task<T> PreparePopup<T>(BlastGamePopupCustomizationType customizationType, string assetId, string[] textAssets, string[] imageAssets = null, string[] optionalAssets = null) where T : PopupV3<Unit>, ICustomizableViewItem
        {
            var popup = await UIFactory.CreateAndInitializeAsync<T>(StopToken);

            if (!IsControllerAlive)
            {
                Complete(Unit.Nothing);
                return null;
            }

            // Stays false if customizationType matches none of the cases, and that path is logged
            // as a customization failure.
            bool assetsCustomized = false;
            var customizationCommand = _commandFactory.Get<BlastGamePopupCustomizationCommand>();

            switch (customizationType)
            {
                case BlastGamePopupCustomizationType.Text:

                    assetsCustomized = await customizationCommand.TryCustomizeAsText(assetId, textAssets, popup, StopToken);
                    break;

                case BlastGamePopupCustomizationType.Image:

                    assetsCustomized = await customizationCommand.TryCustomizeAsMedia(assetId, imageAssets, popup, StopToken);
                    break;

                case BlastGamePopupCustomizationType.TextAndImage:

                    assetsCustomized = await customizationCommand.TryCustomizeAsTextAndMedia(assetId, textAssets, imageAssets, popup, StopToken);
                    break;
            }

            if (!assetsCustomized || !IsControllerAlive)
            {
                Log.Error(LogCategory.Feature, "BlastGame: popup customization failed");
                Complete(Unit.Nothing);
            }
            
            if (optionalAssets != null)
            {
                // The result of the optional media customization is not checked, so missing
                // optional assets do not end the controller.
                await customizationCommand.TryCustomizeOptionalAsMedia(assetId, optionalAssets, popup, StopToken);
            }
            
            // A final liveness check after the optional step, which may have awaited.
            if (!IsControllerAlive)
            {
                Complete(Unit.Nothing);
            }
            
            return popup;
        }
    }
}
