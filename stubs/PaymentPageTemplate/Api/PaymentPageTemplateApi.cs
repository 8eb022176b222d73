// Stand-in for the payment page library's server API (PaymentPageTemplate.Api.PaymentPageTemplateApi): registered by the
// payment page; the program calls none of its members.
namespace PaymentPageTemplate.Api
{
    public class PaymentPageTemplateApi : IPaymentPageTemplateApi
    {
    }
}
