/*
 * Fetches the payment page of one page type and returns the first option of the first card of the
 * first card holder. If any of these levels has no entries, the result is
 * PaymentPageTemplateOptionModel.Empty rather than null.
 */
using System.Linq;
using System.Threading.Tasks;
using PaymentPageTemplate.API;
using BRITEVEX.Payments.API;
using BRITEVEX.Payments.API.Model;

namespace BRITEVEX.Saga.Command {
  public class SagaGetBoosterPaymentOptionCommand {

    private readonly IPaymentPageTemplateService _paymentPageTemplateService;

    public SagaGetBoosterPaymentOptionCommand(IPaymentPageTemplateService paymentPageTemplateService) {
      _paymentPageTemplateService = paymentPageTemplateService;
    }

    public async Task<PaymentPageTemplate.API.Model.PaymentPageTemplateOptionModel> Execute(PaymentPageType type) {
      var pageModel = await _paymentPageTemplateService.GetPaymentPage(new[] {type});

      return pageModel.CardHolders.FirstOrDefault()
        ?.Cards.FirstOrDefault()
        ?.Options.FirstOrDefault()
             ?? PaymentPageTemplate.API.Model.PaymentPageTemplateOptionModel.Empty;
    }
  }

}
