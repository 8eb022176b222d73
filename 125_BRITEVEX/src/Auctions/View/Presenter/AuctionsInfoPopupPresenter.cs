/*
 * Runs a paged info popup that has arrow buttons, page buttons and swipe navigation. WithPages
 * hands each page stream to the view under its key and shows page one. WithPageControls takes the
 * controls, wires their clicks and sets their active states. Clicks and swipes both lead to
 * SwitchPageTo, which records the current page, shows it and refreshes the active state of every
 * control.
 */
using System;
using System.Collections.Generic;
using System.IO;
using JetBrains.Annotations;
using Monosyne.Input;
using SF.Common.Utils;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Auctions.View.Popup.Info;
using BRITEVEX.Auctions.View.Popup.Interface;

namespace BRITEVEX.Auctions.View.Presenter
{
    /// <summary>
    /// Presenter for the info popup.
    /// </summary>
    public class AuctionsInfoPopupPresenter : PresenterBase<IAuctionsInfoPopup>
    {
        [PublicAPI] public const int ArrowsCount = 2;
        [PublicAPI] public const int MaximumPagesCount = 6;
        const int FirstPage = 1;
        /// <summary>
        /// Holds the two arrow controls plus one control per page, and the page count is derived
        /// from its length. For example, six controls give four pages.
        /// </summary>
        AuctionsInfoControl[] _controls;

        int PagesCount => _controls.Length - ArrowsCount;
        /// <summary>
        /// Pages are numbered from 1, to match FirstPage.
        /// </summary>
        int _currentPage = FirstPage;

        public AuctionsInfoPopupPresenter(PresenterParameters parameters) : base(parameters)
        {
            View.Swipe += OnSwipe;
        }

        public void WithPages(Dictionary<int, Stream> pages)
        {
            pages.Each(pageItem =>
            {
                View.AddPage(pageItem.Key, pageItem.Value);
            });

            View.ShowPage(FirstPage);
        }

        public void WithPageControls(AuctionsInfoControl[] controls)
        {
            _controls = controls;
            _controls.Each(ProcessControl);
            // The active states for the current page are applied right away, before any click
            // happens.
            _controls.Each(OnPageSwitched);
        }

        void ProcessControl(AuctionsInfoControl control)
        {
            control.Clicked += OnControlClicked;
            View.AddControl(control);
        }

        void OnControlClicked(AuctionsInfoControlType type, int page = 0)
        {
            switch (type)
            {
            case AuctionsInfoControlType.ExactPage:
                SwitchPageTo(page);
                break;
            case AuctionsInfoControlType.Left:
                // The arrows wrap around. With four pages, Left on page 1 goes to page 4, and
                // Right on page 4 goes to page 1.
                SwitchPageTo(_currentPage == FirstPage ? PagesCount : (_currentPage - 1));
                break;
            case AuctionsInfoControlType.Right:
                SwitchPageTo(_currentPage == PagesCount ? FirstPage : (_currentPage + 1));
                break;
            }
        }

        void SwitchPageTo(int page)
        {
            // With an empty control array the request is ignored and the shown page does not
            // change.
            if (_controls.Length == 0)
            {
                return;
            }

            _currentPage = page;
            View.ShowPage(_currentPage);
            _controls.Each(OnPageSwitched);
        }

        void OnPageSwitched(AuctionsInfoControl control)
        {
            switch (control.Type)
            {
            // Only the page button whose number equals the current page is active. The Left arrow
            // is inactive on the first page, and the Right arrow is inactive on the last page.
            case AuctionsInfoControlType.ExactPage:
                if (control.PageNumber == _currentPage)
                {
                    control.Activate();
                    break;
                }

                control.Deactivate();
                break;
            case AuctionsInfoControlType.Left:
                if (_currentPage == FirstPage)
                {
                    control.Deactivate();
                    break;
                }

                control.Activate();
                break;
            case AuctionsInfoControlType.Right:
                if (_currentPage == PagesCount)
                {
                    control.Deactivate();
                    break;
                }

                control.Activate();
                break;
            }
        }

        void OnSwipe(SwipeDirection direction)
        {
            // A right swipe goes back one page and a left swipe goes forward one page. Unlike the
            // arrows, a swipe is ignored at the first or last page instead of wrapping around.
            if (direction == SwipeDirection.Right && _currentPage != FirstPage)
            {
                OnControlClicked(AuctionsInfoControlType.Left);
                return;
            }

            if (direction == SwipeDirection.Left && _currentPage != PagesCount)
            {
                OnControlClicked(AuctionsInfoControlType.Right);
            }
        }

        protected override void OnViewDispose()
        {
            // The null check covers a dispose that happens before WithPageControls has run.
            _controls?.Each(c => c.Clicked -= OnControlClicked);
            View.Swipe -= OnSwipe;
            base.OnViewDispose();
        }
    }
}
