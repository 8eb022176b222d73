/*
 * Turns the view's StartClosing request into an ordered close: it awaits ShowClosingAnimation,
 * then calls ClosePopup with the same result, and it unsubscribes in OnViewDispose before the base
 * disposal runs.
 */
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Saga.View.Popup.IslandComplete
{
	public class SagaIslandCompletePopupPresenter : PresenterBase<ISagaIslandCompletePopup>
	{
		public SagaIslandCompletePopupPresenter(PresenterParameters parameters)
			: base(parameters)
		{
			base.View.StartClosing += OnStartClosing;
		}

		private async void OnStartClosing(SagaPopupResult result)
		{
			await base.View.ShowClosingAnimation();
			base.View.ClosePopup(result);
		}

		protected override void OnViewDispose()
		{
			base.View.StartClosing -= OnStartClosing;
			base.OnViewDispose();
		}
	}
}
