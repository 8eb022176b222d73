    /*
     * Starts the purchase of a feature offer through the payment flow. Both public entry points
     * pick the option: Execute uses the offer's own PaymentOption, and ExecuteWithOptionId uses
     * the option matching an id. Each hands it to PreparePaymentFlow, which logs the buy click,
     * wraps transaction creation in a delegate and calls BuyWithSlotoBucks with the option's
     * product, cost and optional prices. The task returned is the payment flow's own result.
     */
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using BRITEVEX.FeatureOffer.Analytics;
    using BRITEVEX.FeatureOffer.API;
    using BRITEVEX.FeatureOffer.Model;
    using BRITEVEX.Payments.API;
    using BRITEVEX.Payments.API.Contracts.Service;
    using BRITEVEX.Payments.API.Model;
    using BRITEVEX.Payments.API.Model.Result;
    using PaymentPageTemplate.API.Model;
    using SF.Common.Controllers.Infra;

    namespace BRITEVEX.FeatureOffer.Command
    {
        public class BuyFeatureOfferCommand
        {
            private readonly IPaymentSystem _paymentSystem;
            private readonly IPaymentFlow _paymentFlow;
            private readonly FeatureOfferAnalytics _analytics;

            public BuyFeatureOfferCommand(
                IPaymentSystem paymentSystem,
                IPaymentFlow paymentFlow,
                FeatureOfferAnalytics analytics)
            {
                _paymentSystem = paymentSystem;
                _paymentFlow = paymentFlow;
                _analytics = analytics;
            }

            public Task<PaymentFlowResult> Execute(ControllerBase controller, FeatureOfferModel featureOffer)
            {
                var optionModel = featureOffer.PaymentOption;
                return PreparePaymentFlow(controller, featureOffer, optionModel);
            }

            public Task<PaymentFlowResult> ExecuteWithOptionId(ControllerBase controller, FeatureOfferModel featureOffer, int optionId)
            {
                var optionModel = featureOffer.GetPaymentOptionById(optionId);
                return PreparePaymentFlow(controller, featureOffer, optionModel);
            }

            private Task<PaymentFlowResult> PreparePaymentFlow(ControllerBase controller, FeatureOfferModel featureOffer, PaymentPageTemplateOptionModel option)
            {
                // Logged before any payment step, so a click is counted even when the purchase is
                // later cancelled or fails.
                _analytics.LogBuyClicked((int) featureOffer.PaymentPageType, option);

                // Only built here, not run: BuyWithSlotoBucks receives the delegate and decides
                // whether and when the transaction is created. The offer id is read from the offer
                // data at the moment the delegate runs.
                Func<Task<CreateTransactionResult>> createTransactionFunc = () => _paymentSystem.CreateTransaction(
                    featureOffer.PaymentType,
                    option.MobileProductName,
                    option.Cost,
                    option.PaymentPageId,
                    option.OptionId,
                    option.PageAttributeId,
                    featureOffer.TransactionSourceType,
                    new KeyValuePair<string, string>[0],
                    null,
                    "",
                    featureOffer.GetData<FeatureOfferData>().OfferId);

                return _paymentFlow.BuyWithSlotoBucks(
                    controller,
                    option.PageAttributeId,
                    featureOffer.PaymentType,
                    option.MobileProductName,
                    option.Cost,
                    option.OptionalPrices,
                    createTransactionFunc);
            }
        }
    }
