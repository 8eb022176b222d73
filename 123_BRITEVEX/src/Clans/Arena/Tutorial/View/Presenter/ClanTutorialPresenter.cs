/*
 * A presenter that sets up the tutorial view and then drives its page state through a
 * ListPaginator of page indices. The constructor makes dot 0 active, subscribes to swipes, picks
 * popup or content mode and hides the video button. InitPaginator must run before the first swipe,
 * because it creates the paginator that ViewOnSwiped uses. Page changes, from an arrow click or a
 * swipe, move the active dot and raise IndexChanged.
 */
using System;
using System.Linq;
using Monosyne.Input;
using SF.Common.Utils;
using BRITEVEX.Clans.Arena.Tutorial.View.Interface;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Clans.Arena.Tutorial.View.Presenter
{
    public class ClanTutorialPresenter : PresenterBase<IClanTutorialView>
    {
        /// <summary>
        /// Holds page indices wrapped as Tuple&lt;int&gt;. It is null until InitPaginator runs.
        /// </summary>
        private ListPaginator<Tuple<int>> _listPaginator;

        public event Action VideoButtonClicked = delegate { };
        public event Action<int> IndexChanged = delegate { };

        public ClanTutorialPresenter(PresenterParameters parameters, ClanTutorialPresenterParameters param) : base(parameters)
        {
            View.SetActiveDot(0);
            
            View.Swiped += ViewOnSwiped;
            
            InitTutorialViewState(param.ShowAsPopup);
            
            View.HideVideoButton();
        }

        private void InitTutorialViewState(bool showAsPopup)
        {
            if (showAsPopup)
            {
                View.InitViewAsPopup();
            }
            else
            {
                View.InitViewAsContent();
            }
        }

        /// <summary>
        /// A right swipe moves back a page and a left swipe moves forward. At either end the move
        /// is skipped, and other directions are ignored.
        /// </summary>
        private void ViewOnSwiped(SwipeDirection direction)
        {
            switch (direction)
            {
                case SwipeDirection.Right:
                    if (_listPaginator.CanMoveBackwards)
                    {
                        _listPaginator.MoveBackwards();
                    }
                    break;
                case SwipeDirection.Left:
                    if (_listPaginator.CanMoveForward)
                    {
                        _listPaginator.MoveForward();
                    }
                    break;
            }
        }

        public void InitPaginator(int pageCount)
        {
            // For example, pageCount 3 gives the items (0), (1) and (2), and the paginator starts
            // at index 0.
            var list = Enumerable.Range(0, pageCount)
                .Select(index => new Tuple<int>(index))
                .ToArray();
            
            _listPaginator = new ListPaginator<Tuple<int>>(list, 0);
                
            // The component takes both arrow buttons and three callbacks for the arrow states. On
            // each switch it reports the new item, whose Item1 is the page index.
            new PaginatorComponent<Tuple<int>>(
                _listPaginator,
                View.BackButton,
                View.NextButton,
                BackButtonShow,
                NextButtonShow,
                AllButtonShow).SwitchClicked += index =>
            {
                View.SetActiveDot(index.Item1);
                IndexChanged.Invoke(index.Item1);
            };
            
            HideUnusedDots(pageCount);
        }
        
        /// <summary>
        /// Hides dots from the end of the row. With pageCount 5 there are 8 - 5 = 3 to hide, so i =
        /// 1..3 hides dots 7, 6 and 5. With 0 pages all eight are hidden, and with 8 or more none
        /// are.
        /// </summary>
        private void HideUnusedDots(int pageCount)
        {
            var hidingDotCount = View.DotsHideAction.Length - pageCount;
                
            for (int i = 1; i <= hidingDotCount; i++)
            {
                View.DotsHideAction[View.DotsHideAction.Length - i].Invoke();
            }
        }

        /// <summary>
        /// Sets the back arrow up and the next arrow disabled.
        /// </summary>
        private void BackButtonShow()
        {
            View.ArrowBackButtonUp();
            View.ArrowNextButtonDisable();
        }

        /// <summary>
        /// Sets the back arrow disabled and the next arrow up.
        /// </summary>
        private void NextButtonShow()
        {
            View.ArrowBackButtonDisable();
            View.ArrowNextButtonUp();
        }

        private void AllButtonShow()
        {
            View.ArrowBackButtonUp();
            View.ArrowNextButtonUp();
        }
    }

    /// <summary>
    /// ShowAsPopup selects whether the constructor posts popup mode or content mode to the view.
    /// </summary>
    public class ClanTutorialPresenterParameters
    {
        public readonly bool ShowAsPopup;

        public ClanTutorialPresenterParameters(bool showAsPopup)
        {
            ShowAsPopup = showAsPopup;
        }
    }
}
