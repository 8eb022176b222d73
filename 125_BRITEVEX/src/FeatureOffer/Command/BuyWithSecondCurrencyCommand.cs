    /*
     * Spends the second currency, fixed to the Jar currency, on one payment-page option through
     * the payment flow, tagged with the SlotosaurusBenefit transaction source. The three flag
     * arguments are fixed, and the call passes CancellationToken.None, so nothing here can cancel
     * it. The caller gets back the spending result type.
     */
    using System.Threading;
    using System.Threading.Tasks;
    using PaymentPageTemplate.API.Model;
    using BRITEVEX.Payments.API;
    using BRITEVEX.Payments.API.Contracts.Service;
    using BRITEVEX.Payments.API.Model;
    using SF.Common.Controllers.Infra;

    namespace BRITEVEX.FeatureOffer.Command
    {
        public class BuyWithSecondCurrencyCommand
        {
            private readonly IPaymentFlow _paymentFlow;

            public BuyWithSecondCurrencyCommand(IPaymentFlow paymentFlow)
            {
                _paymentFlow = paymentFlow;
            }

            public Task<SecondCurrencySpendingResultType> Execute(PaymentPageTemplateOptionModel optionModel, IControllerBase controller)
            {
                return _paymentFlow.BuyWithSecondCurrency(
                        controller,
                        optionModel.PageAttributeId,
                        optionModel.Cost,
                        TransactionSourceType.SlotosaurusBenefit,
                        CurrencyId.Jar,
                        true,
                        true,
                        false,
                        CancellationToken.None);
            }
        }
    }
