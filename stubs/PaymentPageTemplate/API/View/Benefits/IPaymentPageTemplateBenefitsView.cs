// Stand-in for the payment page library's benefits owner view (PaymentPageTemplate.API.View.Benefits.IPaymentPageTemplateBenefitsView):
// the view (a card, an offer's benefit box) that a benefits panel belongs to.
namespace PaymentPageTemplate.API.View.Benefits
{
    public interface IPaymentPageTemplateBenefitsView
    {
    }
}
