/*
 * Requests a payment page for the MegaPromoOfferDiscount type, with CherriesPack as the service's
 * second argument. It resolves to that page's first payment option, or to
 * PaymentPageTemplateOptionModel.Empty when the service returns PaymentPageTemplateModel.Empty.
 * IsPaymentPageValid stores the page in _paymentPage as a side effect, because GetOption takes no
 * argument and reads the page from that field. GetOption therefore depends on the predicate having
 * run first, and two overlapping Execute calls on one instance would share the field.
 */
namespace BRITEVEX.Auctions.Command
{
    using System.Threading.Tasks;
    using PaymentPageTemplate.API;
    using PaymentPageTemplate.API.Model;
    using Payments.API.Model;
    using SF.Common;
    using SF.Common.Dal.Core.RequestExecution;
    using System.Threading;

    public class AuctionsGetPaymentPageForPromoOfferCommand
    {
        private readonly IPaymentPageTemplateService _paymentPageTemplateService;
        /// <summary>
        /// Starts as Empty and is overwritten on every Execute, whether or not the page is valid.
        /// </summary>
        private PaymentPageTemplateModel _paymentPage = PaymentPageTemplateModel.Empty;

        public AuctionsGetPaymentPageForPromoOfferCommand(IPaymentPageTemplateService paymentPageTemplateService)
        {
            _paymentPageTemplateService = paymentPageTemplateService;
        }

        public Task<PaymentPageTemplateOptionModel> Execute(CancellationToken token)
        {
            return _paymentPageTemplateService.GetPaymentPage(new[] { PaymentPageType.MegaPromoOfferDiscount }, PaymentPageType.CherriesPack)
                                              .ThenIf(IsPaymentPageValid, GetOption, PaymentPageTemplateOptionModel.Empty, token);
        }

        private bool IsPaymentPageValid(PaymentPageTemplateModel paymentPage)
        {
            _paymentPage = paymentPage;
            return paymentPage != PaymentPageTemplateModel.Empty;
        }

        private Task<PaymentPageTemplateOptionModel> GetOption()
        {
            return Task.FromResult(_paymentPage.FirstPaymentOption);
        }
    }
}
