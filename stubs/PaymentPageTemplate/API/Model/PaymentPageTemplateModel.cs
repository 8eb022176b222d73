// Stand-in for the framework's payment page (PaymentPageTemplate.API.Model.PaymentPageTemplateModel). 009's
// IPowerUpData exposes one; no part in the build reads a member.
namespace PaymentPageTemplate.API.Model
{
    public class PaymentPageTemplateModel
    {
    }
}
