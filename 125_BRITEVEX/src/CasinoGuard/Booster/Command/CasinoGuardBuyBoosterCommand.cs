/*
 * Finds the booster offer on a payment page, buys it with the second currency, and records the
 * purchased spins in the challenge repository. GetBoosterPaymentOption fetches the page for a
 * fixed page type. It searches the first payment card's options for one whose main benefits carry
 * the booster SKU. If the page or the option is missing, it returns
 * PaymentPageTemplateOptionModel.Empty. BuyBooster takes such an option and runs the payment flow
 * inside a child view context with an overlay shown. It updates the repository's spin count only
 * when the purchase status is PurchaseCompleted.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using PaymentPageTemplate.API;
using PaymentPageTemplate.API.Model;
using SF.Common.Model;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Payments.API;
using BRITEVEX.Payments.API.Contracts.Service;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.CasinoGuard.Booster.Util;
using BRITEVEX.CasinoGuard.Service;
using XLog;

namespace BRITEVEX.CasinoGuard.Booster.Command
{
    public class CasinoGuardBuyBoosterCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("CasinoGuardBuyBoosterCommand");

        /// <summary>
        /// SKU that an option's main benefits must contain to count as the booster.
        /// CasinoGuardPaymentOptionUtils holds its own copy of this value, so both must stay equal
        /// or the spin count of the found option comes out as 0.
        /// </summary>
        private const SkuId CasinoGuardBoosterSkuId = (SkuId)200050;
        /// <summary>
        /// Page type requested from the template service and written into both error logs.
        /// </summary>
        private const PaymentPageType CasinoGuardPaymentPageType = (PaymentPageType)168;

        private readonly IPaymentFlow _paymentFlow;
        private readonly IPaymentPageTemplateService _paymentPageTemplateService;
        private readonly IOverlayFactory _overlayFactory;

        public CasinoGuardBuyBoosterCommand(IPaymentFlow paymentFlow,
            IPaymentPageTemplateService paymentPageTemplateService,
            IOverlayFactory overlayFactory)
        {
            _paymentFlow = paymentFlow;
            _paymentPageTemplateService = paymentPageTemplateService;
            _overlayFactory = overlayFactory;
        }

        public async Task<PaymentPageTemplateOptionModel> GetBoosterPaymentOption(CancellationToken token)
        {
            PaymentPageTemplateModel paymentPage = await _paymentPageTemplateService.GetPaymentPage(
                CasinoGuardPaymentPageType, PaymentPageType.GenericStore);
            // GetPaymentPage takes no token, so cancellation can only be honoured once the fetch
            // has returned.
            token.ThrowIfCancellationRequested();

            // A null page and the Empty sentinel are both treated as no page. Returning Empty
            // instead of null lets callers test a single sentinel, which is what
            // CasinoGuardBuyBoosterPresenter does.
            if (paymentPage == null || paymentPage == PaymentPageTemplateModel.Empty)
            {
                Log.Error($"No payment page for type {CasinoGuardPaymentPageType}");
                return PaymentPageTemplateOptionModel.Empty;
            }

            // Only the first payment card is searched, and the first matching option wins. For
            // example, with options A (coins only) and B (coins plus booster), B is returned.
            PaymentPageTemplateOptionModel boosterOption =
                paymentPage.FirstPaymentCard.Options.FirstOrDefault(option => option.MainBenefits
                    .Any(benefit => benefit.SkuId == CasinoGuardBoosterSkuId));
            if (boosterOption == null)
            {
                Log.Error(
                    $"No no sku: {CasinoGuardBoosterSkuId} in payment page type: {CasinoGuardPaymentPageType}");
                return PaymentPageTemplateOptionModel.Empty;
            }

            return boosterOption;
        }

        public async Task<bool> BuyBooster(
            CasinoGuardChallengeRepository challengeRepository,
            PaymentPageTemplateOptionModel optionModel,
            TransactionSourceType transactionSourceType,
            IViewContext viewContext,
            CancellationToken token)
        {
            // The overlay is disposed before the child context, in reverse order of the using
            // statements. Both are disposed on every exit: return, failed purchase or thrown
            // cancellation.
            using (IViewContext childContext = viewContext.CreateChild())
            using (_overlayFactory.Show(childContext))
            {
                Log.Info($"Buying booster from {optionModel.PaymentPageId} payment page");
                // Page attribute, cost and currency all come from the option found by
                // GetBoosterPaymentOption.
                SecondCurrencySpendingResultType purchaseStatus =
                    await _paymentFlow.BuyWithSecondCurrencyInViewContext(childContext, optionModel.PageAttributeId,
                        optionModel.Cost, transactionSourceType, optionModel.CurrencyId, allowFailure: true,
                        ignoreAutoPurchase: true, showBalanceOnSuccess: true, token: token);
                token.ThrowIfCancellationRequested();
                Log.Info($"Purchase status {purchaseStatus}");

                if (purchaseStatus == SecondCurrencySpendingResultType.PurchaseCompleted)
                {
                    // The spin count is the sum over the option's booster benefits, so two booster
                    // benefits of 5 spins each pass 10 here.
                    int spinCount = CasinoGuardPaymentOptionUtils.GetSpinCount(optionModel);
                    Log.Info($"Update booster spin count to {spinCount} after purchase");
                    challengeRepository.UpdateBoosterSpins(spinCount);
                }
                
                // Every status other than PurchaseCompleted yields false, so callers cannot tell a
                // cancelled purchase from a failed one.
                return purchaseStatus == SecondCurrencySpendingResultType.PurchaseCompleted;
            }
        }
    }
}
