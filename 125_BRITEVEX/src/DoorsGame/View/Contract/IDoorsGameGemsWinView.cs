/*
 * Disposable view that takes an amount as a double.
 */
using System;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.DoorsGame.View.Contract
{
	public interface IDoorsGameGemsWinView : IPresenterView, IDisposable
	{
		void SetAmount(double amount);
	}
}
