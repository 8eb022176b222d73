/*
 * Runs the lobby's clan banner carousel. The constructor builds four child presenters on the same
 * view and wires their events: a container that animates banners, an expiration timer, page
 * indicators and a loading animation. ShowBanners replaces the banner set and shows the first
 * banner. If the container is still busy, it stores only the newest set, and ShowBanner applies
 * that set once the current show has finished. Swipes, indicator clicks and the container's
 * timeout all move through the set with wrap-around. A ClanEmptyBannerPresenter acts as the marker
 * for no real banner, and every navigation path rejects it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Clans.API.ClanBanner.Presenter;
using BRITEVEX.Clans.Arena.Banners.BannerType.Empty.Presenter;
using BRITEVEX.Clans.Arena.Utils.Animation;
using SF.Common.Logging;
using SF.Common.Time;
using SF.Common.Utils;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.Presenters.Presenter;
using Monosyne;
using Monosyne.Ext;
using Linq.Extras;
using XLog;

namespace BRITEVEX.Clans.Arena.Banners.View.Presenter
{
    public class ClanLobbyBannersPresenter : PresenterBase<ClanBannersView>,
        IClanLobbyBannersPresenter
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClanLobbyBannersPresenter));

        #region Events

        /// <summary>
        /// Both events start as empty delegates, so raising them with no subscribers is harmless.
        /// </summary>
        public event Action<IClanBannerPresenter> BannerClicked = _ => { };

        public event Action<IClanBannerPresenter> BannerWasShown = _ => { };

        #endregion

        #region Fields

        private readonly CancellationToken _stopToken;
        private readonly IPresenterFactory _presenterFactory;
        private readonly IDateTimeService _dateTimeService;
        private readonly Game _game;

        private IClanBannerPresenter[] _banners = Array.Empty<IClanBannerPresenter>();
        private IBannerContainerPresenter _bannerContainerPresenter;
        private IBannerExpirationTimerPresenter _bannerExpirationTimerPresenter;
        private IBannerIndicationPresenter _bannerIndicationPresenter;
        private IBannerLoadingAnimationPresenter _bannerLoadingAnimationPresenter;

        /// <summary>
        /// Holds a set that arrived while the container could not show a banner. It is null when
        /// nothing is waiting.
        /// </summary>
        private IClanBannerPresenter[] _updatedBanners;
        /// <summary>
        /// Starts as the empty marker, so the first navigation goes to index 0 rather than looking
        /// up a banner that is not in _banners.
        /// </summary>
        private IClanBannerPresenter _currentBanner;

        #endregion

        #region Constructor

        public ClanLobbyBannersPresenter(PresenterParameters parameters,
            CancellationToken stopToken, 
            IPresenterFactory presenterFactory,
            IDateTimeService dateTimeService,
            Game game) : base(parameters)
        {
            _stopToken = stopToken;
            _presenterFactory = presenterFactory;
            _dateTimeService = dateTimeService;
            _game = game;
            _currentBanner = new ClanEmptyBannerPresenter(game);

            InitBannerContainer();
            InitBannerExpirationTimer();
            InitBannerIndication();
            InitBannerLoadingAnimation();
            // Swipe listeners are added last, after the child presenters they depend on exist.
            AddViewEventListeners();
        }

        #endregion

        private void InitBannerContainer()
        {
            _bannerContainerPresenter =
                _presenterFactory.CreateWithParam<IBannerContainerPresenter, IBannerContainerView, CancellationToken>(
                    View, _stopToken);
            _bannerContainerPresenter.BannerWasShown += (banner) =>
            {
                BannerWasShown(banner);
            };
            _bannerContainerPresenter.BannerClicked += (banner) =>
            {
                BannerClicked(banner);
            };
            // A banner that has timed out moves the carousel forward, just like a swipe to the
            // next banner.
            _bannerContainerPresenter.BannerHasTimedOut += () =>
            {
                ShowNextBanner();
            };
        }

        private void InitBannerExpirationTimer()
        {
            _bannerExpirationTimerPresenter = 
                _presenterFactory.CreateWithParam<IBannerExpirationTimerPresenter, IBannerExpirationTimerView, CancellationToken>(
                    View, _stopToken);
        }

        private void InitBannerIndication()
        {
            _bannerIndicationPresenter = _presenterFactory.Create<IBannerIndicationPresenter, IBannerIndicationView>(View);
            // The indicator reports a position, which ShowBannerByIndex turns into a banner.
            _bannerIndicationPresenter.IndicationClicked += ShowBannerByIndex;
        }
        
        private void InitBannerLoadingAnimation()
        {
            _bannerLoadingAnimationPresenter = _presenterFactory
                .CreateWithParam<IBannerLoadingAnimationPresenter, IBannerLoadingAnimationView, CancellationToken>(
                    View, _stopToken);
        }

        public void ShowBannerLoadingAnimation()
        {
            _bannerLoadingAnimationPresenter.Show();
        }

        public void HideBannerLoadingAnimation()
        {
            _bannerLoadingAnimationPresenter.Hide();
        }

        /// <summary>
        /// Because this is async void, callers cannot await it. It hands back control at the first
        /// await inside ShowBanner.
        /// </summary>
        public async void ShowBanners(IClanBannerPresenter[] banners)
        {
            if (banners.IsNullOrEmpty())
            {
                Log.Error(LogCategory.Application | LogCategory.Init, "Clans: ShowBanners - bannerViewPresenters is null or empty");
                return;
            }
            
            // While a banner is being shown, only the newest set is kept; an earlier pending set
            // is dropped and its content disposed.
            if (!_bannerContainerPresenter.CanShowBanner)
            {
                if (_updatedBanners != null && _updatedBanners != banners)
                {
                    // The reference check avoids disposing the content of a set that is being
                    // stored again.
                    _updatedBanners.Each(banner => banner?.Content?.Dispose());
                }
                _updatedBanners = banners;
                return;
            }
            
            _bannerContainerPresenter.ClearContainers();
            // The old set's content is disposed before the new set takes its place. After this,
            // the previous presenters must not be shown again.
            _banners?.Each(banner => banner?.Content?.Dispose());
            _banners = banners;
            _updatedBanners = null;
            // There is one indicator per banner, and its index matches the banner's position in
            // _banners.
            _bannerIndicationPresenter.ShowIndicators(_banners.Length);
            await ShowFirstBanner();
        }

        private Task ShowFirstBanner()
        {
            // _currentBanner is set before showing. This way, a navigation check during the
            // animation compares against the banner being shown.
            _currentBanner = _banners[0];
            return ShowBanner(_currentBanner, SlideAnimationType.None);
        }

        private async Task ShowBanner(IClanBannerPresenter banner, SlideAnimationType slideAnimationType)
        {
            // The indicator and timer update before the animation starts, so they match the
            // incoming banner during the slide.
            _bannerIndicationPresenter.HighlightIndicator(GetBannerIndex(banner));
            ShowBannerTimerIfNeed(banner.DataModel);

            await _bannerContainerPresenter.ShowBanner(banner, slideAnimationType);

            // If the presenter is stopping, state is left untouched and no pending set is applied.
            if (_stopToken.IsCancellationRequested)
            {
                return;
            }
            
            _currentBanner = banner;
            if (_updatedBanners != null)
            {
                // A set queued during the animation is applied now. ShowBanners checks
                // CanShowBanner again and queues the set again if the container is still busy.
                ShowBanners(_updatedBanners);
            }
        }

        private void ShowBannerTimerIfNeed(IBannerModel bannerModel)
        {
            // The timer appears only for enabled banners that expire in the future. Otherwise it
            // is hidden, so a timer from the previous banner does not stay on screen.
            if (bannerModel.IsTimerEnabled 
                && (bannerModel.ExpirationDate - _dateTimeService.UtcNow()).TotalSeconds > 0)
            {
                _bannerExpirationTimerPresenter.ShowTimer(bannerModel.ExpirationDate);
            }
            else
            {
                _bannerExpirationTimerPresenter.HideTimer();
            }
        }

        private void AddViewEventListeners()
        {
            // Removing the handlers first makes this method safe to call twice without double
            // handling.
            RemoveViewEventListeners();

            View.ShowNextBannerSwipe += ShowNextBanner;
            View.ShowPreviousBannerSwipe += ShowPreviousBanner;
        }

        private void RemoveViewEventListeners()
        {
            View.ShowNextBannerSwipe -= ShowNextBanner;
            View.ShowPreviousBannerSwipe -= ShowPreviousBanner;
        }

        public IClanBannerPresenter GetNextBanner()
        {
            // With no real banner current, next and previous both give the first banner. They give
            // a fresh marker if the set is empty, and callers then ignore it.
            if (_currentBanner is ClanEmptyBannerPresenter)
            {
                if (_banners.IsNullOrEmpty())
                {
                     return new ClanEmptyBannerPresenter(_game);
                }
                return _banners[0];
            }
            var currentIndex = GetBannerIndex(_currentBanner);
            // The last index wraps to the first. For example, with 3 banners, index 2 gives
            // _banners[0] and index 1 gives _banners[2].
            return currentIndex != _banners.Length - 1 
                ? _banners[currentIndex + 1] : _banners[0];
        }
        
        private IClanBannerPresenter GetPreviousBanner()
        {
            if (_currentBanner is ClanEmptyBannerPresenter)
            {
                if (_banners.IsNullOrEmpty())
                {
                     return new ClanEmptyBannerPresenter(_game);
                }
                return _banners[0];
            }
            
            var currentIndex = GetBannerIndex(_currentBanner);
            // The first index wraps to the last. For example, with 3 banners, index 0 gives
            // _banners[2].
            return currentIndex != 0 
                ? _banners[currentIndex - 1] : _banners[_banners.Length - 1];
        }

        private async void ShowNextBanner()
        {
            var bannerPresenter = GetNextBanner();
            // Nothing happens if the target is the marker, is already current, or the container is
            // busy.
            if (bannerPresenter is ClanEmptyBannerPresenter || !CanShowBanner(bannerPresenter))
            {
                return;
            }

            await ShowBanner(bannerPresenter, SlideAnimationType.Left);
        }

        private async void ShowPreviousBanner()
        {
            var bannerPresenter = GetPreviousBanner();
            if (bannerPresenter is ClanEmptyBannerPresenter || !CanShowBanner(bannerPresenter))
            {
                return;
            }

            await ShowBanner(bannerPresenter, SlideAnimationType.Right);
        }

        private async void ShowBannerByIndex(int index)
        {
            var bannerPresenter = GetBannerByIndex(index);
            if (bannerPresenter is ClanEmptyBannerPresenter || !CanShowBanner(bannerPresenter))
            {
                return;
            }
            // The direction comes from the index order. For example, going from 0 to 2 slides
            // Left, and going from 2 to 0 slides Right.
            var slideAnimationType =
                GetBannerIndex(_currentBanner) < GetBannerIndex(bannerPresenter) ? SlideAnimationType.Left : SlideAnimationType.Right;
            await ShowBanner(bannerPresenter, slideAnimationType);
        }

        private int GetBannerIndex(IClanBannerPresenter bannerPresenter)
        {
            return _banners.IndexOf(bannerPresenter);
        }
        
        private bool CanShowBanner(IClanBannerPresenter banner)
        {
            // A banner can be shown only if it is real, differs from the current one and the
            // container is ready.
            return !(banner is ClanEmptyBannerPresenter) && _currentBanner != banner && _bannerContainerPresenter.CanShowBanner;
        }
        
        private IClanBannerPresenter GetBannerByIndex(int index)
        {
            // An index outside 0..Length-1 returns the marker, which ShowBannerByIndex then
            // ignores.
            return index >= 0 && index < _banners.Length
                ? _banners[index] : new ClanEmptyBannerPresenter(_game);
        }

        protected override void OnViewDispose()
        {
            RemoveViewEventListeners();
            // Both the shown set and any pending set own their content, so both are disposed along
            // with the view.
            _banners?.Each(banner => banner.Content?.Dispose());
            _updatedBanners?.Each(banner => banner.Content?.Dispose());
            base.OnViewDispose();
        }
    }
}
