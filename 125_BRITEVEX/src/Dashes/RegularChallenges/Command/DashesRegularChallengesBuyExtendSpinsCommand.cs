/*
 * Buys extra spins for regular challenges with the second currency and then refreshes the
 * challenge data. Execute runs Purchase through the payment flow with the option's page attribute
 * id, cost and currency id. RefreshData then reloads the service's info and passes the purchase
 * result through unchanged. Callers therefore see the payment outcome only after the challenge
 * storage has been refreshed.
 */
using System.Threading;
using System.Threading.Tasks;
using PaymentPageTemplate.API.Model;
using BRITEVEX.Dashes.RegularChallenges.Service;
using BRITEVEX.Payments.API;
using BRITEVEX.Payments.API.Contracts.Service;
using BRITEVEX.Payments.API.Model;
using SF.Common;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.Dashes.RegularChallenges.Command
{
    public class DashesRegularChallengesBuyExtendSpinsCommand
    {
        private readonly IPaymentFlow _paymentFlow;
        private readonly IDashesRegularChallengesService _challengesService;

        public DashesRegularChallengesBuyExtendSpinsCommand(IPaymentFlow paymentFlow, IDashesRegularChallengesService challengesService)
        {
            _paymentFlow = paymentFlow;
            _challengesService = challengesService;
        }

        public Task<SecondCurrencySpendingResultType> Execute(IControllerBase controller, PaymentPageTemplateOptionModel option, CancellationToken token)
        {
            return Purchase(controller, option, token).Then(RefreshData, token);
        }
        
        private Task<SecondCurrencySpendingResultType> Purchase(IControllerBase controller, PaymentPageTemplateOptionModel option, CancellationToken token)
        {
            return _paymentFlow.BuyWithSecondCurrency(
                controller, 
                option.PageAttributeId,
                option.Cost, 
                TransactionSourceType.GameFeature, 
                option.CurrencyId, 
                true, 
                true, 
                true, 
                token);
        }

        /// <summary>
        /// The result is not inspected, so the refresh runs for whatever result type this
        /// continuation receives.
        /// </summary>
        private async Task<SecondCurrencySpendingResultType> RefreshData(SecondCurrencySpendingResultType result)
        {
            await _challengesService.RefreshInfo();
            return result;
        }
    }
}
