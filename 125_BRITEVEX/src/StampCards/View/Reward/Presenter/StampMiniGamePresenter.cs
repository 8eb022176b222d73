/*
 * Drives the stamp mini-game popup. The constructor wires view, timer and animator events, then
 * picks one of two flows. The regular flow shows the previous tiles and prize first, animates to
 * the current ones and runs a countdown timer. The simplified flow, used for preview and
 * restoring, shows the current state at once. A stamp click raises PlayClicked with the minigame
 * id; StartShuffling then takes a play result, stores it and turns the stamp button into a stop
 * button. Stopping raises StopClicked, and when the play animator reports the end, the winning
 * tile's type picks the win popup.
 */
using System;
using System.Linq;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.UI.Controls.V3.Factory;
using SF.Common.Utils;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.StampCards.Api;
using BRITEVEX.StampCards.Model;
using BRITEVEX.StampCards.View.Reward.Interfaces;

namespace BRITEVEX.StampCards.View.Reward.Presenter
{
    public class StampMiniGamePresenter : PresenterBase<IStampMiniGamePopup>
    {
        #region Fields

        private readonly StampMiniGamePresenterParameters _additionalParameters;
        private readonly IAnimatorFactory _animatorFactory;
        private readonly ICountDownTimer _countDownTimer;
        private readonly IStampMiniGamePlayAnimator _playAnimator;
        private readonly IStampMiniGamePanelComponent _bottomPanelComponent;
        private readonly IStampButtonTextsResolver _buttonTextsResolver;

        /// <summary>
        /// Starts as StampMiniGamePlayModel.Empty so GetWinItem and OnPlayAnimationFinished have a
        /// model to read before StartShuffling stores a real result.
        /// </summary>
        private StampMiniGamePlayModel _playGameResult = StampMiniGamePlayModel.Empty;
        /// <summary>
        /// Header prize of the previous game; only SetInitialState sets it, in the regular flow, so
        /// in the simplified flow it stays 0.
        /// </summary>
        private long _previousHeaderPrizeAmount;
        /// <summary>
        /// Header prize of the current game; set by the simplified flow and when the jackpot amount
        /// update starts. While it is still 0, ShowAppropriateHeaderState cannot pick the preview
        /// header.
        /// </summary>
        private long _currentHeaderPrizeAmount;
        /// <summary>
        /// Gates the first stamp click: the regular flow sets it only after the bottom panel
        /// transition has run, while the simplified flow sets it immediately.
        /// </summary>
        private bool _isPanelAnimationDone;

        #endregion

        #region Events

        /// <summary>
        /// Вызывается при клике по кнопке play
        /// </summary>
        public event Action<String> PlayClicked = a => { };
        /// <summary>
        /// Вызывается при клике по кнопке stop
        /// </summary>
        public event Action<String> StopClicked = a => { };

        /// <summary>
        /// Вызывается при клике на collect
        /// </summary>
        public event Action CollectClicked = () => { };

        public event Action OnInfoBtnClicked = () => { };

        #endregion

        public StampMiniGamePresenter(
            PresenterParameters parameters,
            StampMiniGamePresenterParameters additionalParameters,
            IAnimatorFactory animatorFactory,
            ICountDownTimer countDownTimer,
            IStampMiniGamePlayAnimator playAnimator,
            IStampMiniGamePanelComponent bottomPanelComponent,
            IStampButtonTextsResolver buttonTextsResolver
        ) : base(parameters)
        {
            _additionalParameters = additionalParameters;
            _animatorFactory = animatorFactory;
            _countDownTimer = countDownTimer;
            _playAnimator = playAnimator;
            _bottomPanelComponent = bottomPanelComponent;
            _buttonTextsResolver = buttonTextsResolver;

            View.CollectButtonClicked += OnCollectClicked;
            View.InfoButtonClicked += OnInfoClicked;

            // Running out of play time goes through the same handler as the stop button;
            // OnStopClicked removes both subscriptions, so once the stop button is active,
            // whichever comes first raises StopClicked and the other no longer reaches it.
            View.OnPlayTimeIsOver += OnStopClicked;
            View.StampButtonClicked += OnStampButtonClicked;

            _playAnimator.PlayAnimationFinished += OnPlayAnimationFinished;

            // Only the Regular game type takes the regular flow; Preview, Restoring and any other
            // type take the simplified flow.
            if (_additionalParameters.IsRegular)
            {
                RunRegularFlow();
            }
            else
            {
                RunSimplifiedFlow();
            }

            // Runs after either flow and always sizes coins from the current items, even though
            // the regular flow first shows the previous items' amounts.
            InitCoinsImageSizes();
        }

        private void OnInfoClicked()
        {
            OnInfoBtnClicked.Invoke();
        }

        #region Regular flow

        /// <summary>
        /// Subscribes to the view's transition events, which drive the previous-to-current
        /// animation, then shows the previous game's tiles and prize and starts the countdown to
        /// the reward's expiration.
        /// </summary>
        private void RunRegularFlow()
        {
            View.OnBottomPanelTransition += ShowAnimationOnBottomPanelTransition;
            View.OnCoinTypeToJpTypeTransition += SwitchToJpTile;
            View.OnStartUpdateJpAmount += ShowUpdateAmount;
            View.OnStartUpdateCoinsAmount += ShowUpdateTileCoinsAmount;

            _bottomPanelComponent.InitBottomPanel(View.GetMiniGameBottomPanel, _additionalParameters);

            InitPreviewPopupStates();

            _countDownTimer.Tick += UpdateCountDownTimerText;
            _countDownTimer.Expire += OnTimerExpire;
            _countDownTimer.ResetAndStart(_additionalParameters.StampRewardModel.Expiration);
        }

        /// <summary>
        /// Stores the result for the win lookup, swaps the stamp button into a stop button and
        /// starts shuffling the tiles toward the winning item id.
        /// </summary>
        public void StartShuffling(StampMiniGamePlayModel result)
        {
            _playGameResult = result;
            View.SwitchToStopButton();
            View.StampButtonClicked -= OnStopClicked; // защита от повторной подписки
            View.StampButtonClicked += OnStopClicked;
            _playAnimator.StartGame(View.GetTiles, result.WinItemId);
        }

        /// <summary>
        /// Only asks the animator to stop; the win popup follows from its PlayAnimationFinished
        /// event.
        /// </summary>
        public void StopShuffling()
        {
            _playAnimator.StopGame();
        }

        /// <summary>
        /// The winning tile's type picks the gold or the regular win popup, and both then share the
        /// common animations that hide the timer and set the win amount.
        /// </summary>
        private void OnPlayAnimationFinished()
        {
            var winItem = _additionalParameters.GetCurrentItemById(_playGameResult.WinItemId);
            if (winItem == null) return;

            if (winItem.ItemType == StampMiniGameItemType.Gold)
            {
                ShowGoldWinPopup();
            }
            else
            {
                ShowRegularWinPopup();
            }

            ShowCommonWinAnimations(winItem);
        }

        private void ShowRegularWinPopup()
        {
            View.ShowRegularWin();
            View.HideItemAnim();
        }

        private void ShowGoldWinPopup()
        {
            View.ShowGoldWin();
            View.HideItemGoldAnim();
            // Gold wins also fade every tile, which the regular win does not.
            View.GetTiles.Each(tile => tile.ShowFadeIdAnim());
        }

        private void ShowCommonWinAnimations(StampMiniGameItemModel winTile)
        {
            View.HideInfoButton();
            View.HideTopPanel();
            // Stops the countdown so no further Tick or Expire reaches the view after the win.
            _countDownTimer.Stop();
            View.HideTimer();
            View.HideBottomAnim();
            View.SetWinAmount(winTile.GetCoinsRewardAmount());
        }

        /// <summary>
        /// Hides the stamp panel unless the game is being restored, sets black diamond tiles from
        /// their idle animation back to static and raises PlayClicked with the minigame id.
        /// </summary>
        private void OnPlayClicked()
        {
            if (!_additionalParameters.IsRestoring)
            {
                View.HideStampPanel();
            }

            View.HideInfoButton();
            SwitchBackDiamondTilesToStatic();
            PlayClicked(_additionalParameters.MinigameId);
        }

        private void SwitchBackDiamondTilesToStatic()
        {
            _additionalParameters.CurrentItems
                .Where(item => item.IsBlackDiamondTile)
                .Each(item => View.SetJpBlackDiamondTileStatic(item.ItemId));
        }

        /// <summary>
        /// Detaches from both stop sources first, so a second click or a later time-over cannot
        /// raise StopClicked again.
        /// </summary>
        private void OnStopClicked()
        {
            View.StampButtonClicked -= OnStopClicked;
            View.OnPlayTimeIsOver -= OnStopClicked;
            View.StopButtonTimerAnim();
            StopClicked(_additionalParameters.MinigameId);
        }

        #endregion

        #region Shared

        private void OnCollectClicked()
        {
            // The collect button is disabled before CollectClicked is raised, so the view can turn
            // away further clicks while the collect is handled.
            View.DisableCollectButton();
            CollectClicked();
        }

        #endregion

        #region Simplified part

        /// <summary>
        /// Shows the current game at once: current max prize in the header, current tile types and
        /// amounts, and the bottom panel in its static position. Preview also builds the bottom
        /// panel and preview button texts and picks a header; every other non-regular type is
        /// treated as restoring and shows the final stamp header.
        /// </summary>
        private void RunSimplifiedFlow()
        {
            _currentHeaderPrizeAmount = _additionalParameters.GetCurrentMaxCoinsPrize();

            View.SetHeaderPrizeAmount(_currentHeaderPrizeAmount);
            SetCurrentStaticTileTypesAndAmounts();
            View.BottomPanelBotStaticPositionWithoutStamps();

            if (_additionalParameters.IsPreview)
            {
                _bottomPanelComponent.InitBottomPanel(View.GetMiniGameBottomPanel, _additionalParameters);
                _buttonTextsResolver.ResolvePreview(View.GetButtonTexts, _additionalParameters.StampsAmount, _additionalParameters.PreviousStamps);
                ShowAppropriateHeaderState();
            }
            else
            {
                //restoring game
                View.ShowFinalStampHeader();
                _buttonTextsResolver.ResolveRestoring(View.GetButtonTexts);
            }

            // No panel transition runs in this flow, so stamp clicks are accepted right away.
            _isPanelAnimationDone = true;
        }

        /// <summary>
        /// Sets the regular flow's start state: previous tiles and prize, initial button texts,
        /// then a header chosen from stamp counts. _currentHeaderPrizeAmount is still 0 here, so
        /// the preview header branch is not taken at this point.
        /// </summary>
        private void InitPreviewPopupStates()
        {
            SetInitialState();
            _buttonTextsResolver.ResolveInitialRegular(View.GetButtonTexts, _additionalParameters.StampsAmount, _additionalParameters.PreviousStamps);
            ShowAppropriateHeaderState();
        }

        private void UpdateCountDownTimerText(TimeSpan timerSpan)
        {
            View.SetTimer(timerSpan);
        }

        private void OnTimerExpire()
        {
            View.HideTimer();
        }

        /// <summary>
        /// Handles the jackpot amount update by refreshing the tiles and animating the header from
        /// the previous to the current max prize.
        /// </summary>
        private void ShowUpdateAmount()
        {
            UpdateCurrentItems();
            SetHeaderCurrentPrizeAmount();
        }

        /// <summary>
        /// The coin amount update refreshes tiles only; the header is left to the jackpot update.
        /// </summary>
        private void ShowUpdateTileCoinsAmount()
        {
            UpdateCurrentItems();
        }

        /// <summary>
        /// Plays the bottom panel transition, sets the final button texts from total, previous and
        /// current stamps, and from then on lets the stamp button start the game.
        /// </summary>
        private void ShowAnimationOnBottomPanelTransition()
        {
            ShowBottomPanelTransition();
            _buttonTextsResolver.ResolveFinalRegular(View.GetButtonTexts, _additionalParameters.StampsAmount, _additionalParameters.PreviousStamps, _additionalParameters.GetCurrentStamps());
            _isPanelAnimationDone = true;
        }

        private void ShowBottomPanelTransition()
        {
            View.ShowBottomPanelTransition();
        }

        private void SetInitialState()
        {
            var previousItems = _additionalParameters.PreviousItems;
            SetTilesTypeAndAmount(previousItems);

            _previousHeaderPrizeAmount = _additionalParameters.GetPrevMaxCoinsPrize();
            View.SetHeaderPrizeAmount(_previousHeaderPrizeAmount);
        }

        /// <summary>
        /// Black diamond tiles also get their idle animation here; OnPlayClicked later sets them
        /// back to static.
        /// </summary>
        private void SetCurrentStaticTileTypesAndAmounts()
        {
            var currentItems = _additionalParameters.CurrentItems;
            SetTilesTypeAndAmount(currentItems);
            currentItems
                .Where(item => item.IsBlackDiamondTile)
                .Each(item => View.SetJpBlackDiamondTileIdleAnim(item.ItemId));
        }

        private void SetTilesTypeAndAmount(StampMiniGameItemModel[] items)
        {
            foreach (var item in items)
            {
                View.SetItem(item.ItemId, item.ItemType);
                View.SetTileAmount(item.ItemId, item.GetCoinsRewardAmount());
            }
        }

        private void SetHeaderCurrentPrizeAmount()
        {
            _currentHeaderPrizeAmount = _additionalParameters.GetCurrentMaxCoinsPrize();
            // The header animation is started without awaiting, so this returns while the count
            // runs frame by frame.
            ShowCoinsHeaderAmountIncreasingAnimation(_previousHeaderPrizeAmount, _currentHeaderPrizeAmount);
        }

        /// <summary>
        /// Interpolates the header linearly from previous to current, driven by the view
        /// container's frame pulse, and disposes the animator once the interpolation completes.
        /// </summary>
        private async System.Threading.Tasks.Task ShowCoinsHeaderAmountIncreasingAnimation(long previous, long current)
        {
            using (var animator = _animatorFactory.Create(ViewContainer.GetFramePulse()))
            {
                await animator.LinearInterpolationAsync(1200f, previous, current, value =>
                {
                    View.SetHeaderPrizeAmount(value);
                });
            }
        }

        /// <summary>
        /// Gold tiles count up from their previous amount, and all other tiles jump to the current
        /// amount. The gold animations are not awaited, so they run side by side.
        /// </summary>
        private void UpdateCurrentItems()
        {
            foreach (var item in _additionalParameters.CurrentItems)
            {
                if (item.ItemType == StampMiniGameItemType.Gold)
                {
                    ShowCoinsTileAmountIncreasingAnimation(item);
                }
                else
                {
                    View.SetTileAmount(item.ItemId, item.GetCoinsRewardAmount());
                }
            }
        }

        private async System.Threading.Tasks.Task ShowCoinsTileAmountIncreasingAnimation(StampMiniGameItemModel item)
        {
            using (var animator = _animatorFactory.Create(ViewContainer.GetFramePulse()))
            {
                // The start value comes from the previous game's tile with the same id, falling
                // back to StampMiniGameItemModel.Empty when that id has no previous tile.
                var previousAmount = _additionalParameters.GetPreviousItemById(item.ItemId).GetCoinsRewardAmount();
                await animator.LinearInterpolationAsync(1200f, (long)previousAmount, (long)item.GetCoinsRewardAmount(), value =>
                {
                    View.SetTileAmount(item.ItemId, value);
                });

                // The presenter can be disposed while the animation runs; returning here keeps the
                // black diamond idle animation off a disposed view.
                if (IsDisposed) return;

                if (item.IsBlackDiamondTile)
                {
                    View.SetJpBlackDiamondTileIdleAnim(item.ItemId);
                }
            }
        }

        /// <summary>
        /// Starts the jackpot transition only on tiles that became gold in this game: previous gold
        /// ids {3} and current gold ids {3, 7} give a transition on tile 7 only. The previous set
        /// is turned into an array once, so its Where is not re-run for each current item.
        /// </summary>
        private void SwitchToJpTile()
        {
            var currentGoldItems = _additionalParameters.CurrentGoldItems;
            var previousGoldItems = _additionalParameters.PreviousGoldItems.ToArray();

            foreach (var currentItem in currentGoldItems)
            {
                var foundTile = previousGoldItems.Any(previousItem => previousItem.ItemId == currentItem.ItemId);
                if (!foundTile) View.ShowTransitionJpTile(currentItem.ItemId);
            }
        }

        /// <summary>
        /// Picks the header from total stamps and current (previous plus granted) stamps. With a
        /// prize of 0 and 5 stamps in total, 3 current stamps give the earned header, 5 give the
        /// final header and 0 give the fill-your-stamp header. With a positive prize and a
        /// non-negative count, the preview header is chosen first.
        /// </summary>
        private void ShowAppropriateHeaderState()
        {
            var stamps = _additionalParameters.StampsAmount;
            var currentStamps = _additionalParameters.GetCurrentStamps();

            if (currentStamps >= 0 && _currentHeaderPrizeAmount > 0)
            {
                View.ShowPreviewHeader();
            }
            else if ((currentStamps != 0) && (stamps > currentStamps))
            {
                View.ShowEarnedStampHeader();
            }
            else if (stamps <= currentStamps)
            {
                View.ShowFinalStampHeader();
            }
            else
            {
                View.ShowFillYourStampHeader();
            }
        }

        /// <summary>
        /// Sizes by rank: ranks 0 to 3 get Big, 4 to 7 Medium and 8 to 11 Small.
        /// </summary>
        private static readonly StampCardsCoinsImageSize[] CoinsImageSizesList = new[]
            {
                StampCardsCoinsImageSize.Big, StampCardsCoinsImageSize.Big, StampCardsCoinsImageSize.Big, StampCardsCoinsImageSize.Big,
                StampCardsCoinsImageSize.Medium, StampCardsCoinsImageSize.Medium, StampCardsCoinsImageSize.Medium, StampCardsCoinsImageSize.Medium,
                StampCardsCoinsImageSize.Small, StampCardsCoinsImageSize.Small, StampCardsCoinsImageSize.Small, StampCardsCoinsImageSize.Small
            };

        /// <summary>
        /// Ranks the current regular tiles whose coin amount is not insignificant by amount,
        /// highest first, and sets each one's coin image size from CoinsImageSizesList. From the
        /// thirteenth tile on, no size is set, and gold tiles are not sized here.
        /// </summary>
        private void InitCoinsImageSizes()
        {
            var coinsTiles = _additionalParameters.CurrentItems
                .Where(item => item.ItemType == StampMiniGameItemType.Regular && !item.GetCoinsRewardAmount().IsInsignificant())
                .OrderByDescending(item => item.GetCoinsRewardAmount())
                .ToArray();

            for (int i = 0; i < coinsTiles.Length; i++)
            {
                if (i >= CoinsImageSizesList.Length) break;
                var coinsImageSize = CoinsImageSizesList[i];
                View.SetCoinsSizeImage(coinsTiles[i].ItemId, coinsImageSize);
            }
        }

        #endregion

        /// <summary>
        /// A non-playable game closes the popup on a stamp click. Otherwise the click is ignored
        /// until the panel animation is done, and the first accepted click unsubscribes this
        /// handler so play starts only once.
        /// </summary>
        private void OnStampButtonClicked()
        {
            if (_additionalParameters.StampRewardModel.IsNotPlayableGame)
            {
                View.ClosePopup();
                return;
            }
            
            if (_isPanelAnimationDone)
            {
                View.StampButtonClicked -= OnStampButtonClicked;
                OnPlayClicked();
            }
        }

        /// <summary>
        /// Looks up the current tile by the last play result's win item id; when no tile matches,
        /// it is StampMiniGameItemModel.Empty.
        /// </summary>
        public StampMiniGameItemModel GetWinItem
        {
            get { return _additionalParameters.GetCurrentItemById(_playGameResult.WinItemId); }
        }

        public ControlNode CoinsAnimationContainer
        {
            get { return View.CoinsAnimationContainer; }
        }
        
        public IContentViewWithResult<Monosyne.Unit, Monosyne.Scene.V3.AbstractNode> GetView
        {
            get { return View.GetView; }
        }
        
        /// <summary>
        /// Removes the handlers that either flow or StartShuffling may have added, stops the timer,
        /// and disposes the play animator and bottom panel component before the base disposal.
        /// </summary>
        protected override void OnViewDispose()
        {
            View.OnBottomPanelTransition -= ShowAnimationOnBottomPanelTransition;
            View.OnCoinTypeToJpTypeTransition -= SwitchToJpTile;
            View.OnStartUpdateJpAmount -= ShowUpdateAmount;
            View.OnStartUpdateCoinsAmount -= ShowUpdateTileCoinsAmount;

            View.StampButtonClicked -= OnStopClicked;
            View.StampButtonClicked -= OnStampButtonClicked;
            View.CollectButtonClicked -= OnCollectClicked;
            View.InfoButtonClicked -= OnInfoClicked;
            View.OnPlayTimeIsOver -= OnStopClicked;

            _countDownTimer.Tick -= UpdateCountDownTimerText;
            _countDownTimer.Expire -= OnTimerExpire;
            _countDownTimer.Stop();

            _playAnimator.PlayAnimationFinished -= OnPlayAnimationFinished;
            _playAnimator.Dispose();
            _bottomPanelComponent.Dispose();
            
            base.OnViewDispose();
        }
    }
}
