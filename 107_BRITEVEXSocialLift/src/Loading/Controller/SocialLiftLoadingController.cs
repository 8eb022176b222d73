/*
 * Shows the lift loading popup for a floor. It first waits for the remote asset bundle, then
 * builds the view for the requested lift color, falling back to Gold, wraps the view in a loading
 * presenter and shows it in the view context. Once the view opens, the presenter runs the door and
 * floor-counting sequence by itself; the controller only passes the presenter's ViewFullCovered
 * signal on as ViewShowed, carrying the close-animation flag. The controller completes with
 * Unit.Nothing as soon as showing returns, or right away when a creation step fails, so a failed
 * load still finishes.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SocialLift.Loading.Presenter;
using BRITEVEX.SocialLift.Loading.View;

namespace BRITEVEX.SocialLift.Loading.Controller
{
    public class SocialLiftLoadingController : UIControllerWithResultBase
    {
        /// <summary>
        /// Starts with an empty handler so it can be raised without a null check; the bool passed
        /// along is the close-animation flag from the parameter.
        /// </summary>
        public event Action<SocialLiftLoadingController, bool> ViewShowed = (a, c) => { };
        
        /// <summary>
        /// Fetched from the log manager on every access rather than kept in a field.
        /// </summary>
        private XLog.Logger Log => XLog.LogManager.Default.GetLogger(nameof(SocialLiftLoadingController));
        
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IPresenterFactory _presenterFactory;

        private SocialLiftLoadingPresenter _loadingPresenter;
        private SocialLiftLoadingView _loadingView;
        
        private readonly string _floorNumber;
        private readonly string _liftColor;
        /// <summary>
        /// Fallback color for the scene path pattern when the requested color's scene can't be
        /// created; with the pattern sceneSociaLift{0}@.object it gives the same path as the view's
        /// default SceneResource.
        /// </summary>
        private readonly string _defaultLiftColor = "Gold";
        private readonly bool _withCloseAnimation;

        public SocialLiftLoadingController(
            SocialLiftLoadingControllerParameter parameter,
            IUIFactory uiFactory, 
            IOverlayFactory overlayFactory,
            IRemoteAssetsHandler assetsHandler,
            IPresenterFactory presenterFactory)
            : base(uiFactory, overlayFactory)
        {
            _floorNumber = parameter.FloorNumber;
            _withCloseAnimation = parameter.WithCloseAnimation;
            _liftColor = parameter.LiftColor;
            
            _assetsHandler = assetsHandler;
            _presenterFactory = presenterFactory;
        }

        protected override void OnInitialize()
        {
        }

        /// <summary>
        /// async void, so the base class can't await it; any step after an await must first check
        /// IsControllerAlive, because the controller may have been stopped in the meantime.
        /// </summary>
        protected override async void OnStart()
        {
            _loadingPresenter = await CreateLoadingPresenter();

            // Stopped while loading: OnStop has already cleaned up, so nothing is shown or
            // completed here.
            if (!IsControllerAlive)
            {
                return;
            }
            
            // Asset or view creation failed. ViewShowed is still raised so listeners waiting for
            // the cover signal can move on, and then the controller finishes.
            if (_loadingPresenter == null)
            {
                Log.Error(LogCategory.Feature | LogCategory.Api, "Social lift. Loading presenter was not created");
                ViewShowed(this, _withCloseAnimation);
                Complete(Unit.Nothing);
                return;
            }
            
            // Subscribed before Show so the signal can't be missed; the presenter raises it after
            // the view opens and after the close-door animation, when that animation is enabled.
            _loadingPresenter.ViewFullCovered += OnViewFullCovered;

            // Shows the view that CreateLoadingPresenter stored in _loadingView, tied to
            // DisposeToken; Complete follows as soon as Show returns, not when the lift sequence
            // ends.
            await ViewContext.Show(_loadingView, DisposeToken,
                SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.InvisibleShowingBehavior());
            
            Complete(Unit.Nothing);
        }

        private void OnViewFullCovered()
        {
            ViewShowed(this, _withCloseAnimation);
        }
        
        /// <summary>
        /// Stores the view in _loadingView as a side effect, which OnStart and OnStop rely on;
        /// returns null when the controller died during loading or no view could be built. The
        /// presenter gets DisposeToken as its stop token, so its animation sequence ends when the
        /// controller is disposed.
        /// </summary>
        private async Task<SocialLiftLoadingPresenter> CreateLoadingPresenter()
        {
            _loadingView = await CreateView(StopToken, ViewContext);

            if (!IsControllerAlive || _loadingView == null)
            {
                return null;
            }
            
            var loadingParams = new SocialLiftLoadingPresenterParameters(DisposeToken, _floorNumber, _withCloseAnimation);

            return _presenterFactory.CreateWithParam<SocialLiftLoadingPresenter, ISocialLiftLoadingView, 
                SocialLiftLoadingPresenterParameters>(_loadingView, loadingParams);
        }

        /// <summary>
        /// The asset request uses the given token (StopToken from the caller), while view creation
        /// uses DisposeToken. Example: LiftColor "Silver" first tries sceneSociaLiftSilver@.object;
        /// if that yields null, sceneSociaLiftGold@.object is tried, and null is returned only when
        /// both fail.
        /// </summary>
        private async Task<SocialLiftLoadingView> CreateView(System.Threading.CancellationToken token, IViewContext viewContext)
        {
            var isAssetsLoaded = await _assetsHandler.RequestAndWait("social_lift_loading", token, viewContext, OverlayFactory);
            if (!isAssetsLoaded)
            {
                Log.Error(LogCategory.Feature | LogCategory.Api, "Social lift loading asset wasn't loaded");
                return null;
            }

            var view = await UIFactory
                .CreateAsync<SocialLiftLoadingView, SceneResourcePathPatternAttribute>(
                    immediately: true,
                    firstArg: _liftColor,
                    cancellationToken: DisposeToken);

            if (view == null)
            {
                view = await UIFactory
                    .CreateAsync<SocialLiftLoadingView, SceneResourcePathPatternAttribute>(
                        immediately: true,
                        firstArg: _defaultLiftColor,
                        cancellationToken: DisposeToken);
            }
            
            return view;
        }
        
        /// <summary>
        /// Unhooks the presenter first so a late ViewFullCovered can't reach a stopped controller,
        /// then disposes the view; both are null-guarded because the controller may stop before
        /// either exists.
        /// </summary>
        protected override void OnStop()
        {
            if (_loadingPresenter != null)
            {
                _loadingPresenter.ViewFullCovered -= OnViewFullCovered;
            }
            _loadingView?.Dispose();
        }

        protected override void OnDispose()
        {
        }
    }
}
