/*
 * Keeps a progress paginator view in step with the current page. It first tells the view the page
 * count. It then mirrors page changes into the view and turns page clicks in the view into page
 * changes. Without a view, or with one page or fewer, it does nothing.
 */
using System.Threading.Tasks;

using BRITEVEX.FeatureInfo.API;
using BRITEVEX.FeatureInfo.FeatureInfoMain.Interactor;
using BRITEVEX.Viper;

using Monosyne;

using SF.Common;

namespace BRITEVEX.FeatureInfo.FeatureInfoMain.Presenter
{
    public class ProgressPaginatorPresenter: PresenterBase
    {
        private readonly IPaginatorInteractor _paginatorInteractor;
        private readonly IFeatureInfoProgressPaginatorView _progressPaginatorView;

        public ProgressPaginatorPresenter(IPaginatorInteractor paginatorInteractor, IFeatureInfoProgressPaginatorView progressPaginatorView)
        {
            _paginatorInteractor = paginatorInteractor;
            _progressPaginatorView = progressPaginatorView;
        }

        protected override Task OnInitialize()
        {
            if (_progressPaginatorView == null || _paginatorInteractor.GetPageAmount() <= 1)
            {
                return Task.CompletedTask;
            }

            // Returns the chain itself, so initialization waits until the view has its page count
            // and the subscriptions exist.
            return Observable.FromAsync(SetupPageAmount).Then(Initialize, DisposeToken);
        }

        private async Task<Unit> SetupPageAmount()
        {
            await _progressPaginatorView.SetPageCount(_paginatorInteractor.GetPageAmount(), DisposeToken);
            return Unit.Nothing;
        }

        private void Initialize()
        {
            _progressPaginatorView.ChangePageClicked += ChangeActivePage;
            _paginatorInteractor.PageChanged += UpdateActivePageView;
            // Syncs the starting page right away instead of waiting for the next change.
            UpdateActivePageView(_paginatorInteractor.GetCurrentPage());
        }

        private void ChangeActivePage(int pageIndex)
        {
            // No range check here; the clicked index goes straight to storage.
            _paginatorInteractor.SetPage(pageIndex);
        }

        private void UpdateActivePageView(int pageIndex)
        {
            _progressPaginatorView.SetPage(pageIndex);
        }

        protected override void OnDispose()
        {
            if (_progressPaginatorView != null)
            {
                _progressPaginatorView.ChangePageClicked -= ChangeActivePage;
            }
            _paginatorInteractor.PageChanged -= UpdateActivePageView;
        }
    }
}
