/*
 * Declares the disposable coins win view: takes a double amount, hides the amount view, and its
 * collect click passes a ContainerNode.
 */
using System;
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.DoorsGame.View.Contract
{
	public interface IDoorsGameCoinsWinView : IPresenterView, IDisposable
	{
		event Action<ContainerNode> CollectButtonClicked;
		void HideCoinsAmountView();
		void SetCoins(double amount);
	}
}
