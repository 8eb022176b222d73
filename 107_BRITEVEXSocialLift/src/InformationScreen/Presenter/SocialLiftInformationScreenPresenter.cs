/*
 * Moves the information popup through three pages in a loop, driven by the view's Back and Next
 * events.
 */
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SocialLift.InformationScreen.View;
using System;

namespace BRITEVEX.SocialLift.InformationScreen.Presenter
{
    public class SocialLiftInformationScreenPresenter : PresenterBase<ISocialLiftInformationScreenPopup>
    {
        public event Action BackClicked = () => { };
        public event Action NextClicked = () => { };

        const int PageCount = 3;
        /// <summary>
        /// Starts at 0, so the constructor shows the first page, and it always stays within 0 to
        /// PageCount - 1.
        /// </summary>
        private int _currentPage;

        public SocialLiftInformationScreenPresenter(PresenterParameters parameters) : base(parameters)
        {
            View.BackClicked += OnBackClicked;
            View.NextClicked += OnNextClicked;
            ShowPage(_currentPage);
        }

        protected override void OnViewDispose()
        {
            View.BackClicked -= OnBackClicked;
            View.NextClicked -= OnNextClicked;
            base.OnViewDispose();
        }

        private void ShowPage(int pageIndex)
        {
            View.ShowPageByNumber(pageIndex);
        }

        /// <summary>
        /// Wraps below zero to the last page: from page 0, Back gives -1, which becomes 2.
        /// </summary>
        private void ShowPreviousPage()
        {
            _currentPage--;
            if (_currentPage < 0)
            {
                _currentPage = PageCount - 1;
            }
            ShowPage(_currentPage);
        }

        /// <summary>
        /// Wraps past the last page to the first: from page 2, Next gives 3, which becomes 0.
        /// </summary>
        private void ShowNextPage()
        {
            _currentPage++;
            if (_currentPage > PageCount - 1)
            {
                _currentPage = 0;
            }
            ShowPage(_currentPage);
        }

        private void OnBackClicked()
        {
            ShowPreviousPage();
        }

        private void OnNextClicked()
        {
            ShowNextPage();
        }
    }
}
