using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.RestoreYourBalance.Model;
using PaymentPageTemplate.API;

namespace BRITEVEX.RestoreYourBalance.Command
{
    /// <summary>
    /// The offer's payment page (the server's restore-your-balance page); null when the server has none or the page has
    /// no option to buy.
    /// </summary>
    public class RestoreYourBalanceGetPaymentPageCommand
    {
        private readonly IPaymentPageTemplateService _paymentPageTemplateService;

        public RestoreYourBalanceGetPaymentPageCommand(IPaymentPageTemplateService paymentPageTemplateService)
        {
            _paymentPageTemplateService = paymentPageTemplateService;
        }

        public async Task<RestoreYourBalancePaymentPageTemplateModel> Execute()
        {
            var page = await _paymentPageTemplateService.GetPaymentPage(new[] { PaymentPageType.RestoreYourBalance });
            var option = page?.CardHolders?.FirstOrDefault()?.Cards?.FirstOrDefault()?.Options?.FirstOrDefault();
            if (option == null || option.MainBenefits == null || option.MainBenefits.Length == 0)
                return null;

            return new RestoreYourBalancePaymentPageTemplateModel(page);
        }
    }
}
