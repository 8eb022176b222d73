using System;
using System.Linq;
using System.Threading;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.View;
using BRITEVEX.CommonViews.Overlays;
using BRITEVEX.Presenters.Presenter;
using Monosyne.Ext;

namespace BRITEVEX.Clans.Arena.Banners.View.Presenter
{
    public class BannerLoadingAnimationPresenter : PresenterBase<IBannerLoadingAnimationView>, IBannerLoadingAnimationPresenter
    {
        private readonly CancellationToken _stopToken;
        private readonly IUIFactory _uiFactory;
        
        private AbstractNode _loadingAnimation;
        private bool _isShowRequested;
		
        public BannerLoadingAnimationPresenter(PresenterParameters parameters, CancellationToken stopToken, IUIFactory uiFactory) 
            : base(parameters)
        {
            _stopToken = stopToken;
            _uiFactory = uiFactory;
        }

        /// <summary>
        /// async void: the caller cannot await this, and the spinner is created only once and then
        /// reused. Because Show runs without being awaited, Hide can run before creation finishes,
        /// so the spinner is added afterward only if Hide has not been called in between.
        /// </summary>
        public async void Show()
        {
            _isShowRequested = true;
            _loadingAnimation ??= await _uiFactory.CreateAndInitializeAsync<RegularLoadingIndicator>(_stopToken);
            
            if(_loadingAnimation == null || _stopToken.IsCancellationRequested || !_isShowRequested) return;
            // Show may be called again while the spinner is visible; this check stops it from
            // being added twice.
            if (View.BannerContainersHolder.Children.Any(children => children == _loadingAnimation)) return;
            
            // Placed at the center of the banner area.
            _loadingAnimation.TransformModel.Position = new Vector2D(
                View.BannerContainersHolder.BoundingRect.Width / 2f,
                View.BannerContainersHolder.BoundingRect.Height / 2f);
            View.BannerContainersHolder.AddChild(_loadingAnimation);
        }


        public void Hide()
        {
            _isShowRequested = false;
            if(_loadingAnimation == null || _stopToken.IsCancellationRequested) return;
            
            View.BannerContainersHolder.RemoveChild(_loadingAnimation);
        }

        protected override void OnViewDispose()
        {
            _loadingAnimation.DisposeIfNotNull();
            base.OnViewDispose();
        }
    }
}
