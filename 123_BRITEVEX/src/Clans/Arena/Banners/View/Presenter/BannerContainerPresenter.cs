/*
 * Shows clan banners one at a time in the view's two overlapping holders. ShowBanner puts the new
 * banner into the free holder and awaits the horizontal slide from the current holder. It then
 * makes that holder current, restarts the display timer and raises BannerWasShown. While a slide
 * runs, CanShowBanner is false and clicks are dropped; when the timer elapses BannerHasTimedOut is
 * raised.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.Clans.API.ClanBanner.Presenter;
using BRITEVEX.Clans.Arena.Utils.Animation;
using BRITEVEX.Presenters.Presenter;
using Monosyne.Ext;

namespace BRITEVEX.Clans.Arena.Banners.View.Presenter
{
    public class BannerContainerPresenter : PresenterBase<IBannerContainerView>, IBannerContainerPresenter
    {
        /// <summary>
        /// Displaying times below BannerMinDisplayingTimeMs fall back to
        /// BannerDefaultDisplayingTimeMs, not to the minimum: 800 ms becomes 5000 ms, while 3000 ms
        /// stays 3000 ms.
        /// </summary>
        private const int BannerMinDisplayingTimeMs = 1000;
        private const int BannerDefaultDisplayingTimeMs = 5000; 
        
        private readonly CancellationToken _stopToken;
        private readonly HorizontalSlideAnimator _horizontalSlideAnimator;
				
        private ContainerNode _currentBannerHolder;
        private bool _isPlayingSlideAnimation;
        private GameTimer _bannerDisplayTimer;
        private IClanBannerPresenter _banner;
        
        public bool CanShowBanner => !_isPlayingSlideAnimation;

        public event Action<IClanBannerPresenter> BannerWasShown = a => { };
        public event Action BannerHasTimedOut = () => { };
        public event Action<IClanBannerPresenter> BannerClicked = a => { };
        
        public BannerContainerPresenter(
            PresenterParameters parameters, 
            CancellationToken stopToken,
            HorizontalSlideAnimator horizontalSlideAnimator) 
            : base(parameters)
        {
            _stopToken = stopToken;
            _horizontalSlideAnimator = horizontalSlideAnimator.WithFramePulse(View.FramePulse);           
            _bannerDisplayTimer = new GameTimer(BannerDefaultDisplayingTimeMs, GameTimer.TimerMode.EaseOut);
            _bannerDisplayTimer.Elapsed += () => BannerHasTimedOut();
            // Holder one is current from the start, so the first animated ShowBanner fills holder
            // two.
            _currentBannerHolder = View.BannerContainerOne;
            View.BannerClicked += OnBannerClicked;
        }

        public async Task ShowBanner(IClanBannerPresenter banner, SlideAnimationType slideAnimationType)
		{
            // With no animation the banner replaces the content of the current holder in place.
            // Otherwise it goes into the other holder, so both banners are on screen during the
            // slide.
            ContainerNode bannerHolder = slideAnimationType == SlideAnimationType.None 
                ? _currentBannerHolder
                : GetBannerFreeHolder();
            bannerHolder.RemoveAllChildren();
            bannerHolder.AddChild(banner.Content);
            _isPlayingSlideAnimation = true;
            await ShowSlidingAnimation(bannerHolder, slideAnimationType);
            
            // If stopped during the slide, nothing is committed: _banner, the current holder and
            // the timer stay as they were, no event is raised, and _isPlayingSlideAnimation stays
            // true.
            if(_stopToken.IsCancellationRequested) return;
            
            _banner = banner;
            _currentBannerHolder = bannerHolder;
            _isPlayingSlideAnimation = false;
            StartBannerDisplayingTimer(banner.DisplayingTimeMs);
            BannerWasShown(banner);
		} 
        
        private void OnBannerClicked()
        {
            // Clicks are ignored until a banner has finished showing and while a slide is running.
            if (_banner != null && !_isPlayingSlideAnimation)
                BannerClicked(_banner);
        }
        
        private ContainerNode GetBannerFreeHolder()
        {
            return _currentBannerHolder == View.BannerContainerOne
                ? View.BannerContainerTwo
                : View.BannerContainerOne;
        }

        public void ClearContainers()
        {
            View.BannerContainerOne.RemoveAllChildren();
            View.BannerContainerTwo.RemoveAllChildren();
        }

        /// <summary>
        /// Both directions take the outgoing current holder first and the incoming one second; None
        /// completes at once.
        /// </summary>
        private Task ShowSlidingAnimation(AbstractNode bannerHolder, SlideAnimationType slideAnimationType)
        {
            switch (slideAnimationType)
            {
                case SlideAnimationType.Left:
                    return _horizontalSlideAnimator.Left(_currentBannerHolder, bannerHolder);
                case SlideAnimationType.Right:
                    return _horizontalSlideAnimator.Right(_currentBannerHolder, bannerHolder);
                case SlideAnimationType.None:
                default:
                    return Task.CompletedTask;
            }
        }
        
        private void StartBannerDisplayingTimer(float displayingTimeMs)
        {
            var resultDisplayingTimeMs = displayingTimeMs < BannerMinDisplayingTimeMs
                ? BannerDefaultDisplayingTimeMs
                : displayingTimeMs;
            
            // The timer is stopped, reset to the chosen duration and started again for every
            // banner shown.
            _bannerDisplayTimer.Stop();
            _bannerDisplayTimer.ResetTo(resultDisplayingTimeMs);
            _bannerDisplayTimer.Start();
        }
        
        private void RemoveBannerDisplayingTimer()
        {
            if (_bannerDisplayTimer != null)
            {
                _bannerDisplayTimer.Stop();
                _bannerDisplayTimer = null;
            }
        }

        /// <summary>
        /// Removes the view's click handler, stops and releases the display timer, and disposes the
        /// animator if it is set.
        /// </summary>
        protected override void OnViewDispose()
        {
            View.BannerClicked -= OnBannerClicked;
            RemoveBannerDisplayingTimer();
            _horizontalSlideAnimator.DisposeIfNotNull();
            base.OnViewDispose();
        }
    }
}
