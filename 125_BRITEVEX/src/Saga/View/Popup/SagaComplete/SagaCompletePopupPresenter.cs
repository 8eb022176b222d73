/*
 * Sequences the end-of-saga popup's close by awaiting the view's hide animation before calling
 * ClosePopup with the requested result; the handler is removed when the view is disposed.
 */
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Saga.View.Popup.SagaComplete
{
	public class SagaCompletePopupPresenter : PresenterBase<ISagaCompletePopup>
	{
		public SagaCompletePopupPresenter(PresenterParameters parameters)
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
