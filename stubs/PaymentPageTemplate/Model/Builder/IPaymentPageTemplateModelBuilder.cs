// Stand-in for the payment page library's model builder contract (PaymentPageTemplate.Model.Builder): the page model of a
// server's page answer.
using PaymentPageTemplate.API.Model;
using PaymentPageTemplate.Api.Response;

namespace PaymentPageTemplate.Model.Builder
{
    public interface IPaymentPageTemplateModelBuilder
    {
        PaymentPageTemplateModel Build(PaymentPageTemplateGetPageResponseDto dto);
    }
}
