/*
 * Loads the payment page of the CasinoGuard type and wraps it in an offer payment model. It throws
 * CasinoGuardPaymentException when the page or its first option equals its Empty value, or when
 * the wrapped option has no significant coin amount. Cancellation is checked before the request
 * and again after it returns.
 */
using System.Threading;
using System.Threading.Tasks;
using PaymentPageTemplate.API;
using SF.Common.Utils;
using BRITEVEX.CasinoGuard.DeluxeOffer.Model;
using BRITEVEX.CasinoGuard.Exception;

namespace BRITEVEX.CasinoGuard.DeluxeOffer.Commands
{
    public class CasinoGuardGetPaymentInfoCommand
    {
        private readonly IPaymentPageTemplateService _paymentPageTemplateService;

        public CasinoGuardGetPaymentInfoCommand(IPaymentPageTemplateService paymentPageTemplateService)
        {
            _paymentPageTemplateService = paymentPageTemplateService;
        }

        public async Task<CasinoGuardOfferPaymentModel> Execute(CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            var model = await _paymentPageTemplateService.GetPaymentPage(new[] { Payments.API.Model.PaymentPageType.CasinoGuard });
            if(model == PaymentPageTemplate.API.Model.PaymentPageTemplateModel.Empty ||
                (model.FirstPaymentOption == PaymentPageTemplate.API.Model.PaymentPageTemplateOptionModel.Empty))
            {
                throw new CasinoGuardPaymentException("Get payment page failed, payment page model is empty");
            }

            // The second check drops a page that arrives after cancellation instead of wrapping
            // and returning it.
            token.ThrowIfCancellationRequested();
            var result = new CasinoGuardOfferPaymentModel(model, Payments.API.Model.PaymentPageType.CasinoGuard);
            // Coins falls back to 0 when the first option has no coins benefit, so a missing
            // benefit also fails here.
            if ((result.Coins).IsInsignificant())
            {
                throw new CasinoGuardPaymentException("Get payment page failed, coins reward is absent");
            }

            return result;
        }
    }
}
