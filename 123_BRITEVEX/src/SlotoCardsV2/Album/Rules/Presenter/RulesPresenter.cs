/*
 * Drives the rules popup. On initialization it waits until the interactor has loaded and stored
 * every page image URL, then sets up the paginator with one item per page index and shows page 0.
 * Showing a page displays an overlay and sets the view's image URL. It then waits for that image
 * to load, with a ten-second limit, shows an error child if the load fails, and finally hides the
 * overlay.
 */
using System;
using System.Threading.Tasks;
using Core.Utils;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.SlotoCardsV2.Album.Rules.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Rules.View;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;

namespace BRITEVEX.SlotoCardsV2.Album.Rules.Presenter
{
    public class RulesPresenter : PresenterBase
    {
        /// <summary>
        /// In milliseconds: OnPageSwitched stops waiting for an image after 10 seconds.
        /// </summary>
        private const int PageLoadingTimeout = 10000;
        
        private readonly IRulesInteractor _interactor;
        private readonly ISlotoCardsRulesView _view;
        private readonly IOverlay _overlay;
        private readonly IViewContext _viewContext;
        private readonly IRulesPaginator _paginator;

        public RulesPresenter(
            IRulesInteractor interactor, 
            ISlotoCardsRulesView view, 
            IOverlay overlay,
            IViewContext viewContext,
            IRulesPaginator paginator)
        {
            _interactor = interactor;
            _view = view;
            _overlay = overlay;
            _viewContext = viewContext;
            _paginator = paginator;
        }

        protected override async Task OnInitialize()
        {
            // The order matters: the paginator needs ImageCount, and that value is available only
            // after the URLs are stored.
            await InitializeAssets();
            InitializePaginator();
        }

        protected override void OnDispose()
        {
            Unsubscribe();
        }

        private Task<Unit> InitializeAssets()
        {
            return _interactor.InitializeAssets(DisposeToken);
        }

        private void InitializePaginator()
        {
            // Builds the items 0 to ImageCount - 1; for 3 pages the paginator gets {0, 1, 2}.
            var items = new System.Collections.Generic.List<int>(_interactor.ImageCount);
            for (var i = 0; i < _interactor.ImageCount; i++)
            {
                items.Add(i);
            }
            
            _paginator.InitializePages
                (items.ToArray(), 0, _view.PrevButton, _view.NextButton);
            OnPageSwitched(_paginator.CurrentPage);
        }

        /// <summary>
        /// Async void matches the Action&lt;int&gt; signature of PageChanged. The overlay stays up
        /// until the load, the timeout or the error child has finished.
        /// </summary>
        private async void OnPageSwitched(int pageindex)
        {
            _overlay.ShowOverlay();
            
            await Observable.FromAsync(() => SetPageView(pageindex))
                .WithTimeout(TimeSpan.FromMilliseconds(PageLoadingTimeout), DisposeToken)
                .Catch(OnLoadingImageException, DisposeToken);
            _overlay.HideOverlay();
        }

        private Task<Unit> SetPageView(int pageindex)
        {
            var imageUrl = _interactor.GetImageUrl(pageindex);
            return _view.SetImageUrl(imageUrl);
        }

        private Task<Unit> OnException(Exception ex)
        {
            _overlay.HideOverlay();
            return AddChild<ErrorPresenter>()
                .Observe().Then(Complete, DisposeToken);
        }
        
        private Task<Unit> OnLoadingImageException(Exception ex)
        {
            _overlay.HideOverlay();
            // Unlike OnException, this maps the error child's result to Unit.Nothing instead of
            // completing the presenter, so the popup stays open after a page fails to load.
            return AddChild<ErrorPresenter>()
                .Observe().Select(() => Unit.Nothing, DisposeToken);
        }

        private void Subscribe()
        {
            _paginator.PageChanged += OnPageSwitched;
        }

        private void Unsubscribe()
        {
            _paginator.PageChanged -= OnPageSwitched;
        }
    }
}
