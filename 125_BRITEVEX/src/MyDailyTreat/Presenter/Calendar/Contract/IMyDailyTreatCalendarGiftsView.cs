/*
 * Gift calendar view: a counter change event, a page counter setter, state names for each day's
 * gift, and an expiration date setter.
 */
using BRITEVEX.Presenters.Presenter;
using System;

namespace BRITEVEX.MyDailyTreat.Presenter.Calendar.Contract
{
	public interface IMyDailyTreatCalendarGiftsView : IPresenterView
	{
		event Action ChangeCounter;
		void SetCounterValue(int pageIndex, int totalPages);

		void TrySetGiftData(int dayNumber, string skuStateName, string statusStateName);
		void SetExpirationDate(DateTime expirationDateTime);
	}
}
