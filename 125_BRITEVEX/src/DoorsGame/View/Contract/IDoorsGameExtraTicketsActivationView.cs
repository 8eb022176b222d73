/*
 * Disposable view that takes the extra tickets amount as a string.
 */
using System;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.DoorsGame.View.Contract
{
	public interface IDoorsGameExtraTicketsActivationView : IPresenterView, IDisposable
	{
		void SetExtraTickets(string amount);
	}
}
