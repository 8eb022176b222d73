/*
 * Drives the previous and next buttons of the paginator view. With more than one page, it
 * subscribes to the buttons and to page changes and moves one page per press while staying in
 * range. After each change it refreshes the buttons from the first-page and last-page checks.
 */
using System.Threading.Tasks;

using BRITEVEX.FeatureInfo.API;
using BRITEVEX.FeatureInfo.FeatureInfoMain.Interactor;
using BRITEVEX.Viper;

using SF.Common.UI;

namespace BRITEVEX.FeatureInfo.FeatureInfoMain.Presenter
{
    public class PaginatorPresenter: PresenterBase
    {
        private readonly IPaginatorInteractor _paginatorInteractor;
        private readonly IPaginatorView _paginatorView;

        public PaginatorPresenter(IViewContext viewContext, IPaginatorInteractor paginatorInteractor, IPaginatorView paginatorView)
        {
            _paginatorInteractor = paginatorInteractor;
            _paginatorView = paginatorView;
        }

        protected override Task OnInitialize()
        {
            if (_paginatorView == null)
            {
                return Task.CompletedTask;
            }

            // With one page or none, the buttons stay unsubscribed and untouched.
            if (_paginatorInteractor.GetPageAmount() > 1)
            {
                Subscribe();
                UpdatePaginatorButtons();
            }
            
            return Task.CompletedTask;
        }

        private void Subscribe()
        {
            _paginatorView.OnNextButtonInteraction += OnNextButtonHandler;
            _paginatorView.OnPrevButtonInteraction += OnPrevButtonHandler;
            _paginatorInteractor.PageChanged += OnPageChange;
        }
        private void Unsubscribe()
        {
            if (_paginatorView != null)
            {
                _paginatorView.OnNextButtonInteraction -= OnNextButtonHandler;
                _paginatorView.OnPrevButtonInteraction -= OnPrevButtonHandler;
            }
            // Removed outside the null check. Removing a handler that was never added, as in the
            // single-page case, has no effect on a C# event.
            _paginatorInteractor.PageChanged -= OnPageChange;
        }

        private void OnPageChange(int pageIndex)
        {
            UpdatePaginatorButtons();
        }

        protected override void OnDispose()
        {
            Unsubscribe();
        }

        private void UpdatePaginatorButtons()
        {
            // Passes whether the current page is the first or the last. With 3 pages at index 0,
            // prev gets true and next gets false.
            _paginatorView.TogglePrevButton(_paginatorInteractor.OnFirstPage());
            _paginatorView.ToggleNextButton(_paginatorInteractor.OnLastPage());
        }

        /// <summary>
        /// The bounds are checked before setting, so next on the last page changes nothing.
        /// Otherwise the PageChanged event that follows updates the buttons.
        /// </summary>
        private void OnNextButtonHandler()
        {
            var newPage = _paginatorInteractor.GetCurrentPage() + 1;
            if (_paginatorInteractor.IsPageValid(newPage))
            {
                _paginatorInteractor.SetPage(newPage);
            }
        }

        private void OnPrevButtonHandler()
        {
            var newPage = _paginatorInteractor.GetCurrentPage() - 1;
            if (_paginatorInteractor.IsPageValid(newPage))
            {
                _paginatorInteractor.SetPage(newPage);
            }
        }
    }
}
