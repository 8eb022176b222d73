/*
 * Presenter for the info popup that tracks the current page and keeps the page controls in step
 * with it. WithPages hands the page images to the view and shows page 1. WithPageControls
 * registers dots and arrows, subscribes to their clicks and sets their initial states. Clicks, and
 * swipes from the view, all go through OnControlClicked and then SwitchPageTo. SwitchPageTo
 * updates the view and re-evaluates every control.
 */
using System;
using System.Collections.Generic;
using System.IO;
using JetBrains.Annotations;
using Monosyne.Input;
using SF.Common.Utils;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Dashes.Bar.View.InfoPopup
{
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    public class DashesBarInfoPopupPresenter : PresenterBase<IDashesBarInfoPopup>
    {
        /// <summary>
        /// The controls array is expected to hold exactly two arrows, and every other control
        /// counts as a page dot.
        /// </summary>
        public const int ArrowsCount = 2;
        public const int MaximumPagesCount = 6;
        
        private const int FirstPage = 1;
        
        private DashesInfoControl[] _controls;
        /// <summary>
        /// Pages are numbered from 1, matching the keys passed to WithPages and the dots' page
        /// numbers.
        /// </summary>
        private int _currentPage = FirstPage;
        
        /// <summary>
        /// Derived from the controls rather than the images. For example, 4 dots and 2 arrows give
        /// 6 controls and PagesCount 4. WithPageControls must run before any click or swipe,
        /// because this reads _controls.
        /// </summary>
        private int PagesCount => _controls.Length - ArrowsCount;

        public DashesBarInfoPopupPresenter(PresenterParameters parameters) : base(parameters)
        {
            View.Swipe += OnSwipe;
        }

        /// <summary>
        /// Dictionary keys are page numbers and values are image streams. The view shows page 1
        /// whether or not a key 1 exists.
        /// </summary>
        public void WithPages(Dictionary<int, Stream> pages)
        {
            pages.Each(pageItem => View.AddPage(pageItem.Key, pageItem.Value));
            View.ShowPage(FirstPage);
        }
        
        public void WithPageControls(DashesInfoControl[] controls)
        {
            _controls = controls;
            // All controls are added and subscribed first. The second pass then sets every
            // control's active state for the initial page.
            _controls.Each(ProcessControl);
            _controls.Each(OnPageSwitched);
        }

        private void ProcessControl(DashesInfoControl control)
        {
            control.Clicked += OnControlClicked;
            View.AddControl(control);
        }

        private void OnControlClicked(DashesInfoControlType type, int page = 0)
        {
            switch (type)
            {
                case DashesInfoControlType.ExactPage:
                    SwitchPageTo(page);
                    break;
                    
                case DashesInfoControlType.Left:
                    // Left wraps around. With 4 pages, pressing Left on page 1 goes to page 4, and
                    // otherwise moves back one.
                    SwitchPageTo(_currentPage == FirstPage? PagesCount: _currentPage - 1);
                    break;
                    
                case DashesInfoControlType.Right:
                    // Right wraps the other way. With 4 pages, pressing Right on page 4 goes to
                    // page 1.
                    SwitchPageTo(_currentPage == PagesCount ? FirstPage : _currentPage + 1);
                    break;
                    
                default:
                    break;
            }
        }

        private void SwitchPageTo(int page)
        {
            // With no controls there is nothing to sync, and the current page stays unchanged.
            if (_controls.Length == 0)
            {
                return;
            }
            _currentPage = page;
            View.ShowPage(_currentPage);
            
            // Every control is re-evaluated after each switch, so exactly the dots matching the
            // new page end up active.
            _controls.Each(OnPageSwitched);
        }

        private void OnPageSwitched(DashesInfoControl control)
        {
            switch (control.Type)
            {
                case DashesInfoControlType.ExactPage:
                    if (control.PageNumber == _currentPage)
                    {
                        control.Activate();
                    }
                    else
                    {
                        control.Deactivate();
                    }
                    break;
                    
                // The Left arrow is deactivated on the first page and the Right arrow on the last,
                // so arrow clicks never reach the wrap-around branches.
                case DashesInfoControlType.Left:
                    if (_currentPage == FirstPage)
                    {
                        control.Deactivate();
                    }
                    else
                    {
                        control.Activate();
                    }
                    break;
                case DashesInfoControlType.Right:
                    if (_currentPage == PagesCount)
                    {
                        control.Deactivate();
                    }
                    else
                    {
                        control.Activate();
                    }
                    break;
                    
                default:
                    break;
            }
        }

        private void OnSwipe(SwipeDirection direction)
        {
            // A West swipe moves to the previous page and an East swipe to the next. The guards
            // stop swipes at both ends instead of wrapping. The literal 1 here equals FirstPage.
            if (direction == SwipeDirection.West && _currentPage != 1)
            {
                OnControlClicked(DashesInfoControlType.Left);
            }
            else if (direction == SwipeDirection.East && _currentPage != PagesCount)
            {
                OnControlClicked(DashesInfoControlType.Right);
            }
        }

        protected override void OnViewDispose()
        {
            // The null-conditional handles a popup disposed before WithPageControls was called.
            _controls?.Each(c => c.Clicked -= OnControlClicked);
            View.Swipe -= OnSwipe;
            base.OnViewDispose();
        }
    }
}
