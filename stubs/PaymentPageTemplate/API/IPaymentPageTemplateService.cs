// Stand-in for the framework's payment page template service contract (PaymentPageTemplate.API.IPaymentPageTemplateService):
// the payment page the server offers the player for the first of the page kinds it has, else for the fallback kind;
// a page by its id.
using System.Threading.Tasks;
using BRITEVEX.Payments.API.Model;
using PaymentPageTemplate.API.Model;

namespace PaymentPageTemplate.API
{
    public interface IPaymentPageTemplateService
    {
        /// <summary>The page, or Empty when the server offers none.</summary>
        Task<PaymentPageTemplateModel> GetPaymentPage(PaymentPageType[] pageTypes, PaymentPageType fallbackPageType = PaymentPageType.NULL);

        /// <summary>The page of that id, or Empty when the server has none.</summary>
        Task<PaymentPageTemplateModel> GetPaymentPageById(long paymentPageId);
    }
}
