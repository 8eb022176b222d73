/*
 * Disposable header view that takes coins and extra tickets as strings and raises
 * InfoButtonClicked.
 */
using System;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.DoorsGame.View.Contract
{
	public interface IDoorsGameHeaderDataView : IPresenterView, IDisposable
	{
		void SetCoinsAmount(string coinsAmount);
		void SetExtraTicketsCount(string extraPicksAmount);
		event Action InfoButtonClicked;
	}
}
