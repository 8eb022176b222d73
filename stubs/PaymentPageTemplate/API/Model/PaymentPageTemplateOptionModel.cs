// Stand-in for the framework's payment page option (PaymentPageTemplate.API.Model.PaymentPageTemplateOptionModel):
// one offer a payment page shows. 009's PowerUpPaymentRequestModel carries one; no part in the build reads a member.
namespace PaymentPageTemplate.API.Model
{
    public class PaymentPageTemplateOptionModel
    {
    }
}
