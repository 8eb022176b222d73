/*
 * Fetches the DASHING_SPIN payment page and returns one option from it: the first card holder,
 * that holder's first card, and that card's first option.
 */
using System.Linq;
using System.Threading.Tasks;
using PaymentPageTemplate.API;
using PaymentPageTemplate.API.Model;
using BRITEVEX.Payments.API.Model;

namespace BRITEVEX.Dashes.RegularChallenges.Command
{
    public class DashesRegularChallengesGetExtendSpinsPaymentPageCommand
    {
        private readonly IPaymentPageTemplateService _paymentPageTemplateService;

        public DashesRegularChallengesGetExtendSpinsPaymentPageCommand(IPaymentPageTemplateService paymentPageTemplateService)
        {
            _paymentPageTemplateService = paymentPageTemplateService;
        }

        public async Task<PaymentPageTemplateOptionModel> Execute()
        {
            var response = await _paymentPageTemplateService.GetPaymentPage(new[] {PaymentPageType.DASHING_SPIN});
            var holder = response.CardHolders.FirstOrDefault();
            // If there is no holder, no card or no option, the null-conditional chain yields null
            // and PaymentPageTemplateOptionModel.Empty is returned instead.
            return holder?.Cards.FirstOrDefault()?.Options.FirstOrDefault() ?? PaymentPageTemplateOptionModel.Empty;
        }
    }
}
