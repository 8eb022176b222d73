/*
 * Drives the info popup as a pager over _config.InfoPageCount pages, with the index held in
 * _currentPage, which starts at 0. OnInitialize renders that page, subscribes to the view's arrow
 * events and shows the view as a modal. When the modal task finishes, the presenter calls
 * Complete, and disposal unsubscribes. Each arrow click moves the index one step within bounds and
 * re-renders through SetPage, which fetches the page sprite from the interactor.
 */
using Core.Utils;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.FeatureMachineCommon.Common.Interactor;
using BRITEVEX.FeatureMachineCommon.InfoScreen.Interactor;
using BRITEVEX.TrophyMachine.InfoScreen.View;
using BRITEVEX.Viper;
using System.Threading.Tasks;
using XLog;

namespace BRITEVEX.TrophyMachine.InfoScreen.Presenter
{
    internal class TrophyMachineInfoScreenPresenter : PresenterBase
    {
        private readonly IViewContext _viewContext;
        private readonly ITrophyMachineInfoScreenView _view;
        private readonly IInfoScreenInteractor _interactor;
        private readonly IMachineConfig _config;

        private int _currentPage;

        private static readonly Logger Log = LogManager.Default.GetLogger("TrophyMachineInfoScreenPresenter");

        public TrophyMachineInfoScreenPresenter(
            IViewContext viewContext,
            ITrophyMachineInfoScreenView view,
            IInfoScreenInteractor interactor,
            IMachineConfig config)
        {
            _viewContext = viewContext;
            _view = view;
            _interactor = interactor;
            _config = config;
        }

        protected override Task OnInitialize()
        {
            // The first page is rendered before the modal is shown, so the view already has its
            // sprite, dot and arrow states when it appears.
            SetPage(_currentPage);
            Subscribe();
            ShowPopup();

            return TaskUtils.CompletedTask;    
        }

        protected override void OnDispose()
        {
            UnSubscribe();
        }

        private void Subscribe()
        {
            _view.NextButtonClicked += OnNextButtonClicked;
            _view.PrevButtonClicked += OnPrevButtonClicked;
        }


        private void UnSubscribe()
        {
            _view.NextButtonClicked -= OnNextButtonClicked;
            _view.PrevButtonClicked -= OnPrevButtonClicked;
        }

        private void OnNextButtonClicked()
        {
            // Stops at the last page: with 4 pages, index 3 returns here, so the index never
            // passes InfoPageCount - 1.
            if (_currentPage >= _config.InfoPageCount - 1)
            {
                return;
            }
                
            _currentPage++;
            SetPage(_currentPage);
        }

        private void OnPrevButtonClicked()
        {
            if (_currentPage <= 0)
            {
                return;
            }

            _currentPage--;
            SetPage(_currentPage);
        }

        private void SetPage(int index)
        {
            // Both arrows are enabled first and then disabled at the ends. With one page, index 0
            // disables both; with 4 pages, index 1 leaves both enabled.
            _view.SetDotActive(index);
            _view.SetEnableNextButton(true);
            _view.SetEnablePrevButton(true);

            var sprite = _interactor.GetInfoPageSprite(index);
            _view.SetPageInfoSprite(sprite);

            if (index == 0)
            {
                _view.SetEnablePrevButton(false);
            }

            if (index == (_config.InfoPageCount - 1))
            {
                _view.SetEnableNextButton(false);
            }
        }

        private void ShowPopup()
        {
            // Complete runs only after the modal task finishes, and the dispose token is passed to
            // both the modal and the continuation.
            _viewContext.ShowModal(_view, DisposeToken)
                .Then(Complete, DisposeToken);
        }
    }
}
