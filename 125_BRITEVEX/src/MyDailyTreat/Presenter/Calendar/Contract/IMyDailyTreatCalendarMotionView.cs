/*
 * Calendar motion view: close and hide-completed events, paired show and hide calls for the
 * calendar, finish-week and finish-month views, and DestroyView.
 */
using BRITEVEX.Presenters.Presenter;
using System;

namespace BRITEVEX.MyDailyTreat.Presenter.Calendar.Contract
{
	public interface IMyDailyTreatCalendarMotionView : IPresenterView
	{
		event Action CloseClick;
		event Action HideCompleted;

		void ShowDailyCalendar();
		void HideDailyCalendar();

		void ShowFinishWeek();
		void HideFinishWeek();

		void ShowFinishMonth();
		void HideFinishMonth();

		void DestroyView();
	}
}
