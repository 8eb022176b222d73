/*
 * Chooses which calendar animation to show from the model's completion state and remembers the
 * matching hide call. A close click hides that same animation, and the view's HideCompleted event
 * destroys the view.
 */
using System;
using BRITEVEX.MyDailyTreat.Model;
using BRITEVEX.MyDailyTreat.Presenter.Calendar.Contract;
using BRITEVEX.MyDailyTreat.Util;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.MyDailyTreat.Presenter.Calendar
{
    public class MyDailyTreatCalendarMotionPresenter : PresenterBase<IMyDailyTreatCalendarMotionView>
    {
        /// <summary>
        /// Set once in the constructor to the hide method paired with the animation that was shown.
        /// </summary>
        private readonly Action _hideAction;

        public MyDailyTreatCalendarMotionPresenter(
            MyDailyTreatCalendarModel calendarModel,
            PresenterParameters parameters)
            : base(parameters)
        {
            View.CloseClick += OnCloseClocked;
            View.HideCompleted += OnHideCompleted;

            // Checked before page completion, so a finished treat shows the month screen even if
            // the page is also complete.
            if (calendarModel.IsTreatCompleted())
            {
                View.ShowFinishMonth();
                _hideAction = View.HideFinishMonth;
            }
            else if (calendarModel.IsPageCompleted())
            {
                View.ShowFinishWeek();
                _hideAction = View.HideFinishWeek;
            }
            else
            {
                View.ShowDailyCalendar();
                _hideAction = View.HideDailyCalendar;
            }
        }

        private void OnCloseClocked()
        {
            _hideAction();
        }

        private void OnHideCompleted()
        {
            View.DestroyView();
        }

        protected override void OnViewDispose()
        {
            // Unsubscribes both handlers before the base dispose so the view no longer calls into
            // this presenter.
            View.CloseClick -= OnCloseClocked;
            View.HideCompleted -= OnHideCompleted;

            base.OnViewDispose();
        }
    }
}
