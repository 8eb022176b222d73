// Stand-in for the framework's payment page template service, a page asked for by one kind (and a fallback kind):
// the same as IPaymentPageTemplateService.GetPaymentPage with that one kind.
using System.Threading.Tasks;
using BRITEVEX.Payments.API.Model;
using PaymentPageTemplate.API.Model;

namespace PaymentPageTemplate.API
{
    public static class PaymentPageTemplateServiceExtensions
    {
        public static Task<PaymentPageTemplateModel> GetPaymentPage(this IPaymentPageTemplateService service, PaymentPageType pageType,
            PaymentPageType fallbackPageType = PaymentPageType.NULL) =>
            service.GetPaymentPage(new[] { pageType }, fallbackPageType);
    }
}
