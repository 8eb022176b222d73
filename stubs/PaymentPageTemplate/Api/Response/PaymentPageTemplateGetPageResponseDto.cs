// Stand-in for the payment page template library's page response (PaymentPageTemplate.Api.Response): a template page as
// the server sends it, which the payment page topic turns into a template model.
namespace PaymentPageTemplate.Api.Response
{
    public class PaymentPageTemplateGetPageResponseDto
    {
    }
}
