/*
 * Drives the clans tournament win popup. It fills the view from the reward view model (podium
 * state, reward image, coins text, clan name and logo), then shows the view modally or normally.
 * It waits until either the popup's external token or the presenter's dispose token cancels, or
 * the show task ends. A single collect click unsubscribes itself, blocks input with an overlay,
 * and calls the collect interactor. It then plays the coins animation on success or runs an error
 * child presenter on failure, and closes the view. The presenter completes with whether the reward
 * was collected.
 */
using System.Threading.Tasks;
using BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Model;
using BRITEVEX.CoinsFlyAnimation.Api.Command;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.View;
using Monosyne.Ext;
using BRITEVEX.ClansTournaments.Common;
using BRITEVEX.ClansTournaments.ErrorHandling.Presenter;
using BRITEVEX.ClansTournaments.WinPopupShared.Interactor;
using BRITEVEX.ClansTournaments.WinPopupShared.Popup.View;
using BRITEVEX.Viper;
using XLog;
using SF.Common.Navigation.NavLevel;
using Monosyne.Tools;
using System.Threading;
using System;
using BRITEVEX.CoinsFlyAnimation.Api.Settings;

namespace BRITEVEX.ClansTournaments.WinPopupShared.Popup.Presenter
{
    /// <summary>
    /// Bundles the per-show inputs that the presenter copies in its constructor: the reward view
    /// model, how the popup is shown, and an external token that can cancel the showing.
    /// </summary>
    public class WinPopupPresenterParameters
    {
        public IClansTournamentsWinViewModel WinViewModel { get; }
        public WinPopupShowingType ShowingType { get; }
        public CancellationToken PopupCancellationToken { get; }
        
        public WinPopupPresenterParameters(IClansTournamentsWinViewModel winViewModel, WinPopupShowingType showingType, CancellationToken popupCancellationToken)
        {
            WinViewModel = winViewModel;
            ShowingType = showingType;
            PopupCancellationToken = popupCancellationToken;
        }
    }

    public class ClansTournamentsWinPopupPresenter : PresenterBase<bool>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ClansTournamentsWinPopupPresenter");
        
        private readonly IClansTournamentsWinPopupView _view;
        private readonly IViewContext _viewContext;
        private readonly IClansTournamentsWinViewModel _rewardViewModel;
        private readonly IClansTournamentsWinCollectInteractor _collectInteractor;

        private readonly IClansTournamentsCoinsValueFormatter _coinsValueFormatter;
        private readonly IShowCoinsFlyFixedAnimationCommand _animationCommand;
        private readonly IOverlay _overlay;
        private readonly WinPopupShowingType _showingType;
        private readonly CancellationToken _popupExternalCancellationToken;
        /// <summary>
        /// Set only by the collect call. It stays false if the popup ends before a successful
        /// collect, and that false becomes the presenter's result.
        /// </summary>
        private bool _isRewardCollected;
        
        public ClansTournamentsWinPopupPresenter(IClansTournamentsWinPopupView view, IViewContext viewContext,
            WinPopupPresenterParameters parameters, IClansTournamentsWinCollectInteractor collectInteractor,
            IClansTournamentsCoinsValueFormatter coinsValueFormatter, IShowCoinsFlyFixedAnimationCommand animationCommand, IOverlay overlay)
        {
            _view = view;
            _viewContext = viewContext;
            _rewardViewModel = parameters.WinViewModel;
            _collectInteractor = collectInteractor;
            _coinsValueFormatter = coinsValueFormatter;
            _animationCommand = animationCommand;
            _overlay = overlay;
            _showingType = parameters.ShowingType;
            _popupExternalCancellationToken = parameters.PopupCancellationToken;
        }

        protected override async Task OnInitialize()
        {
            Log.Info("Starting processing Win popup show. rewardId=" + RewardId);
            
            // The view is filled and the click handler attached before ShowPopup is awaited, so
            // the popup appears already populated and clickable.
            InitPopupState();
            InitReward();
            InitClanInfo();
            SubscribeOnCollectButton();
            await ShowPopup();

            // Collect handling can complete the presenter while the show is still awaited. This
            // check keeps Complete from being called a second time.
            if (Completed)
            {
                return;
            }
            
            Complete(_isRewardCollected);
        }

        private async Task ShowPopup()
        {
            Log.Info($"Triggering Show Popup. _showingType={_showingType}. rewardId={RewardId}. _viewContext.IsLocked={_viewContext.IsLocked}. _viewContext.IsAlive={_viewContext.IsAlive}");
            
            // Links the external popup token with the presenter's DisposeToken so either one
            // cancels the show. The using block disposes the linked source once the show task
            // finishes.
            using (var fullCancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(_popupExternalCancellationToken, DisposeToken))
            {
                await (_showingType == WinPopupShowingType.Modal
                    ? _viewContext.ShowModal(_view, fullCancellationTokenSource.Token)
                    : _viewContext.Show(_view, fullCancellationTokenSource.Token));
            }
        }
        
        private void SubscribeOnCollectButton()
        {
            _view.CollectButtonClicked += CollectReward;
        }

        /// <summary>
        /// Runs as an event handler, so its awaits continue after the click returns. Each Completed
        /// check stops the work once the presenter has already finished.
        /// </summary>
        private async void CollectReward()
        {
            Log.Info("CollectReward clicked. rewardId=" + RewardId);
            
            // Unsubscribing before any await makes later clicks no-ops. Only one collect request
            // is ever sent per popup.
            _view.CollectButtonClicked -= CollectReward;
            _view.DisableCollectButton();
            
            // The overlay stays up for the whole network call. If the presenter completes
            // meanwhile, this method returns without hiding it and OnDispose hides it instead.
            _overlay.ShowOverlay();
            _isRewardCollected = await _collectInteractor.CollectReward(_rewardViewModel.ClansGroupId);
            Log.Info($"CollectReward done. rewardId={RewardId}. _isRewardCollected={_isRewardCollected}");
            
            if (Completed)
            {
                return;
            }
            
            _overlay.HideOverlay();

            if (_isRewardCollected)
            {
                await ShowCoinsAnimIfNeeded();
            }
            else
            {
                // On failure the error presenter runs as a child and is awaited until it finishes,
                // before the popup closes.
                await AddChild<ClansTournamentsErrorPresenter>().Observe();
            }

            if (Completed)
            {
                return;
            }

            // The popup closes after both outcomes. Whether it succeeded is carried only by
            // _isRewardCollected.
            _view.ClosePopup();
        }

        private void InitPopupState()
        {
            var clanRank = _rewardViewModel.Rank;
            
            // Any rank up to 3 gets the winners state, for example 2 gives the winners state and
            // the place2 podium, while 5 gives the others state. A rank of 0 or below also gets
            // the winners state but the placeOther podium.
            if (clanRank <= 3)
            {
                _view.ShowStateForWinners();
            }
            else
            {
                _view.ShowStateForOthers();
            }
            
            _view.ShowPodiumFromRank(clanRank);
        }

        private void InitClanInfo()
        {
            _view.SetClanName(_rewardViewModel.ClanInfoModel.ClanName);
            _view.SetClanLogoImage(_rewardViewModel.ClanInfoModel.ClanImageUrl);
        }
        
        private void InitReward()
        {
            var customRewardImageUrl = _rewardViewModel.RewardCustomImageUrl;
            var defaultRewardImageUrl = _rewardViewModel.RewardDefaultImageUrl;

            // The custom image wins whenever it is non-empty. The default is used only without a
            // custom image, and with neither, no reward image is set.
            if (!string.IsNullOrEmpty(customRewardImageUrl))
            {
                _view.SetRewardCustomImage(customRewardImageUrl);
            }
            else if (!string.IsNullOrEmpty(defaultRewardImageUrl))
            {
                _view.SetRewardDefaultImage(defaultRewardImageUrl);
            }

            // The coins text is always set, even when HasCoinsReward is false. Only the fly
            // animation depends on that flag.
            var coinsAmountStr = _coinsValueFormatter.Format(_rewardViewModel.CoinsAmount);
            _view.SetCoinsAmount(coinsAmountStr);
        }

        private async Task ShowCoinsAnimIfNeeded()
        {
            if (_rewardViewModel.HasCoinsReward)
            {
                // The animation starts from the view's container and is awaited so the popup
                // closes only after it ends.
                await _animationCommand.Execute(new CoinsFlyFixedAnimationParameters(_view.CoinsAnimationContainer, _rewardViewModel.CoinsAmount));
            }
        }
        
        public string RewardId => _rewardViewModel.RewardId;

        /// <summary>
        /// Detaches the click handler and hides the overlay on disposal. This covers the case where
        /// a collect finished after the presenter had already completed.
        /// </summary>
        protected override void OnDispose()
        {
            _view.CollectButtonClicked -= CollectReward;
            _overlay.HideOverlay();
        }
    }
}
