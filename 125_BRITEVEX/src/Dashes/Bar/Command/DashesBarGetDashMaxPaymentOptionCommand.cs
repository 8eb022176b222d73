/*
 * Fetches the special campaign payment page and returns the first option of the first card in the
 * first card holder. It falls back to PaymentPageTemplateOptionModel.Empty instead of null when a
 * holder, card or option is missing.
 */
using PaymentPageTemplate.API;
using PaymentPageTemplate.API.Model;
using BRITEVEX.Payments.API.Model;
using System.Linq;
using System.Threading.Tasks;

namespace BRITEVEX.Dashes.Bar.Command
{
    public class DashesBarGetDashMaxPaymentOptionCommand
    {
        private readonly IPaymentPageTemplateService _paymentPageTemplateService;

        public DashesBarGetDashMaxPaymentOptionCommand(IPaymentPageTemplateService paymentPageTemplateService)
        {
            _paymentPageTemplateService = paymentPageTemplateService;
        }

        public async Task<PaymentPageTemplateOptionModel> Execute()
        {
            var page = await _paymentPageTemplateService.GetPaymentPage(new[] {PaymentPageType.SpecialCampaign});
            var item = page.CardHolders.FirstOrDefault()?.Cards.FirstOrDefault()?.Options.FirstOrDefault()
                       ?? PaymentPageTemplateOptionModel.Empty;
            return item;
        }
    }
}
