/*
 * Creates a PaymentPageFaceliftPopupPresenter bound to a given popup view through the injected
 * presenter factory, which subclasses can reach through the protected PresenterFactory field.
 */
using BRITEVEX.PaymentPageFacelift.Presenter.Contracts;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.PaymentPageFacelift.Presenter.ViewFactory
{
	public class PaymentPageFaceliftViewFactory
	{
		protected readonly IPresenterFactory PresenterFactory;

		public PaymentPageFaceliftViewFactory(IPresenterFactory presenterFactory)
		{
			PresenterFactory = presenterFactory;
		}

		public PaymentPageFaceliftPopupPresenter GetPaymentPagePresenterFor(IPaymentPageFaceliftPopup popup)
		{
			return PresenterFactory.Create<PaymentPageFaceliftPopupPresenter, IPaymentPageFaceliftPopup>(popup);
		}
	}
}
