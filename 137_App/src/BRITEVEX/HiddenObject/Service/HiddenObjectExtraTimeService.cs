/*
 * Looks up the extra-time payment page and picks one option from it. BuyExtraTime then spends that
 * option as gems through the payment flow, using the option's page attribute id and cost.
 */
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.Payments.API.Contracts.Service;
using BRITEVEX.Payments.API.Model;
using PaymentPageTemplate.API;
using PaymentPageTemplate.API.Model;
using SF.Common.UI;

namespace BRITEVEX.HiddenObject.Service
{
    /// <summary>
    /// Extra time for a round whose time is up: the option of the extra-time payment page, bought with gems in the
    /// round's view (true only when the gems were spent).
    /// </summary>
    public class HiddenObjectExtraTimeService : IHiddenObjectExtraTimeService
    {
        private readonly IPaymentPageTemplateService _paymentPageTemplateService;
        private readonly IPaymentFlow _paymentFlow;

        public HiddenObjectExtraTimeService(IPaymentPageTemplateService paymentPageTemplateService, IPaymentFlow paymentFlow)
        {
            _paymentPageTemplateService = paymentPageTemplateService;
            _paymentFlow = paymentFlow;
        }

        public async Task<PaymentPageTemplateOptionModel> GetExtraTimePaymentOption()
        {
            var page = await _paymentPageTemplateService.GetPaymentPage(new[] { PaymentPageType.HiddenObjectExtraTime });
            // Takes the first option of the first card of the first card holder. If any link is
            // null or empty, it falls back to the page's FirstPaymentOption, and to
            // PaymentPageTemplateOptionModel.Empty when the page itself is null.
            return page?.CardHolders?.FirstOrDefault()?.Cards?.FirstOrDefault()?.Options?.FirstOrDefault()
                   ?? page?.FirstPaymentOption
                   ?? PaymentPageTemplateOptionModel.Empty;
        }

        public async Task<bool> BuyExtraTime(PaymentPageTemplateOptionModel paymentOption, IViewContext viewContext)
        {
            var result = await _paymentFlow.BuyWithSecondCurrencyInViewContext(viewContext, paymentOption.PageAttributeId,
                paymentOption.Cost, TransactionSourceType.HiddenObjectOutOfTime, CurrencyId.Gems);
            // Any spending result other than Success gives false.
            return result == SecondCurrencySpendingResultType.Success;
        }
    }
}
