// Stand-in for the payment page library's server API contract (PaymentPageTemplate.Api.IPaymentPageTemplateApi): the
// program registers it and calls none of its members (pages are read through IPaymentPageTemplateService).
namespace PaymentPageTemplate.Api
{
    public interface IPaymentPageTemplateApi
    {
    }
}
