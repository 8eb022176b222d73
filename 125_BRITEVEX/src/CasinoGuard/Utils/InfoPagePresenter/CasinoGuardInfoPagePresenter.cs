/*
 * Drives a paged info popup. A paginator over page indices 0 to GetPagesAmount() - 1 is wired to
 * the back and next buttons, and each page switch updates the active dot and the active content
 * together.
 */
using SF.Common.Utils;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.CasinoGuard.Utils.InfoPagePresenter
{
    public class CasinoGuardInfoPagePresenter : PresenterBase<ICasinoGuardInfoPagePopup>
    {
        private readonly PaginatorComponent<int> _paginator;

        public CasinoGuardInfoPagePresenter(PresenterParameters parameters)
            : base(parameters)
        {
            // Three pages give the index array [0, 1, 2]; each index serves as both the dot index
            // and the content index.
            int[] pages = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Range(0, View.GetPagesAmount()));
            // The three arrow callbacks are handed to the paginator, which decides when each arrow
            // state applies; page 0 is made active right after.
            _paginator = new PaginatorComponent<int>(new ListPaginator<int>(pages), View.BackButton, View.NextButton, DisableMoveNext, DisableMoveBack, EnableMoves);
            _paginator.SwitchClicked += OnPageSwitched;
            View.SetActiveDot(0);
            View.SetActiveContent(0);
        }

        protected override void OnViewDispose()
        {
            _paginator.SwitchClicked -= OnPageSwitched;
            base.OnViewDispose();
        }

        private void DisableMoveNext()
        {
            View.EnableLeftArrow();
            View.DisableRightArrow();
        }

        private void DisableMoveBack()
        {
            View.DisableLeftArrow();
            View.EnableRightArrow();
        }

        private void EnableMoves()
        {
            View.EnableLeftArrow();
            View.EnableRightArrow();
        }

        private void OnPageSwitched(int currentPage)
        {
            View.SetActiveDot(currentPage);
            View.SetActiveContent(currentPage);
        }
    }
}
