// Stand-in for the payment page library's offer card provider contract (PaymentPageTemplate.Provider): makes the card of
// an offer, with or without the coupon animation.
using System.Threading;
using System.Threading.Tasks;
using PaymentPageTemplate.Presenter.CardPresenters;
using PaymentPageTemplate.ViewModel;

namespace PaymentPageTemplate.Provider
{
    public interface IPaymentPageTemplateCardPresenterProvider
    {
        Task<PaymentPageTemplateCardV2RootPresenter> Provide(PaymentPageTemplateCardV2ViewModel model, bool shouldShowCouponAnimation,
            CancellationToken token);
    }
}
