/*
 * Loads the price option for an extra pick and buys that pick with the second currency. When the
 * first attempt only yields a purchase request, it refreshes the balance and opens a gems offer
 * before retrying. All steps share the mutable storage: Model supplies the page attribute id and
 * the cost, and AllowPurchaseGemsFromOffer limits the offer-and-retry path to one round per
 * MakePurchase call. LoadExtraPickPaymentOption must have set Model before MakePurchase runs,
 * because BuyExtraPick reads Model's fields directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Monosyne;
using PaymentPageTemplate.API;
using PaymentPageTemplate.API.Model;
using SF.Common;
using SF.Common.UI;
using XLog;
using PaymentPageType = BRITEVEX.Payments.API.Model.PaymentPageType;
using BRITEVEX.ElevatorMiniGame.Game.PaymentPage.Storage;
using BRITEVEX.FeatureOffer.API;
using BRITEVEX.Payments.API;
using BRITEVEX.Payments.API.Contracts.Service;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.SecondCurrency.API.Enum;

namespace BRITEVEX.ElevatorMiniGame.Game.PaymentPage.Interactor
{
    internal class ElevatorPaymentsInteractor : IElevatorPaymentsInteractor
    {
        [NotNull]
        private readonly IElevatorExtraPickPaymentOptionStorageMutable _paymentsStorage;
        [NotNull]
        private readonly IPaymentFlow _paymentFlow;
        [NotNull]
        private readonly IPaymentPageTemplateService _paymentPageTemplateService;
        [NotNull]
        private readonly ISecondCurrencyBalanceService _balanceService;
        [NotNull]
        private readonly PaymentPage.Command.IOpenShinyOfferCommand _openShinyOfferCommand;

        public ElevatorPaymentsInteractor(
            [NotNull] IElevatorExtraPickPaymentOptionStorageMutable paymentsStorage,
            [NotNull] IPaymentFlow paymentFlow,
            [NotNull] IPaymentPageTemplateService paymentPageTemplateService,
            [NotNull] ISecondCurrencyBalanceService balanceService,
            [NotNull] PaymentPage.Command.IOpenShinyOfferCommand openShinyOfferCommand
        )
        {
            _paymentsStorage = paymentsStorage;
            _paymentFlow = paymentFlow;
            _paymentPageTemplateService = paymentPageTemplateService;
            _balanceService = balanceService;
            _openShinyOfferCommand = openShinyOfferCommand;
        }

        /// <summary>
        /// Spends CurrencyId.BoostMeter through the payment flow in the given view context. It uses
        /// the stored option's page attribute id and cost, and tags the transaction as
        /// ElevatorMiniGameExtraGuess.
        /// </summary>
        private async Task<SecondCurrencySpendingResultType> BuyExtraPick(IViewContext viewContext)
        {
            return await _paymentFlow.BuyWithSecondCurrencyInViewContext(
                viewContext,
                _paymentsStorage.Model.PageAttributeId,
                _paymentsStorage.Model.Cost,
                TransactionSourceType.ElevatorMiniGameExtraGuess,
                CurrencyId.BoostMeter
            );
        }

        public void SetGemsPurchasedFromOffer(bool value)
        {
            _paymentsStorage.AllowPurchaseGemsFromOffer = value;
        }

        /// <summary>
        /// Fetches only when storage has no model yet, so later calls reuse the first result. The
        /// option is picked like in the setup command: the first option along the card holder, card
        /// and option chain, or Empty. There is no empty-template check here. If the token is
        /// cancelled after the fetch, Model stays null and the next call fetches again.
        /// </summary>
        public async Task<Unit> LoadExtraPickPaymentOption(CancellationToken token)
        {
            if (_paymentsStorage.Model == null)
            {
                var pageType = new List<PaymentPageType> { PaymentPageType.GemsPack }.ToArray();
                var paymentPage = await _paymentPageTemplateService.GetPaymentPage(pageType, PaymentPageType.None);
                if (!token.IsCancellationRequested)
                {
                    var paymentOption = paymentPage.CardHolders?.FirstOrDefault()?.Cards?.FirstOrDefault()?.Options?.FirstOrDefault() 
                                               ?? PaymentPageTemplateOptionModel.Empty;
                    _paymentsStorage.Model = paymentOption;
                }
            }
            return Unit.Nothing;
        }

        /// <summary>
        /// Arms the one-time offer path before the first spend. Cancellation after the spend
        /// returns false whatever the spend result was.
        /// </summary>
        public async Task<bool> MakePurchase(IViewContext viewContext, CancellationToken cancellationToken)
        {
            SetGemsPurchasedFromOffer(true);

            var spendingResult = await BuyExtraPick(viewContext);
            if (cancellationToken.IsCancellationRequested)
            {
                return false;
            }

            return await VerifyPurchaseResult(spendingResult, viewContext, cancellationToken);
        }

        /// <summary>
        /// Success returns true at once. PurchaseRequestSuccessful while the flag is armed disarms
        /// the flag, reloads the full balance, opens the offer for the stored cost, then spends
        /// again and checks that result recursively. Since the flag is now false, a second
        /// PurchaseRequestSuccessful falls through to false, so the recursion goes at most one
        /// level deep. Any other result, or cancellation at either check, gives false.
        /// </summary>
        private async Task<bool> VerifyPurchaseResult(SecondCurrencySpendingResultType spendingResult, IViewContext viewContext,
            CancellationToken cancellationToken)
        {
            if (spendingResult == SecondCurrencySpendingResultType.Success)
            {
                return true;
            }
            
            if (spendingResult == SecondCurrencySpendingResultType.PurchaseRequestSuccessful  
                && _paymentsStorage.AllowPurchaseGemsFromOffer)
            {
                SetGemsPurchasedFromOffer(false);
                await UpdateBalance();

                if (!cancellationToken.IsCancellationRequested)
                {
                    await _openShinyOfferCommand.Execute(_paymentsStorage.Model.Cost, cancellationToken);
                    
                    if (cancellationToken.IsCancellationRequested)
                    {
                        return false;
                    }
                    
                    var buyResult = await BuyExtraPick(viewContext);
                    return await VerifyPurchaseResult(buyResult, viewContext, cancellationToken);
                }
            }

            return false;
        }

        private async Task<Unit> UpdateBalance()
        {
            await _balanceService.RefreshBalance(BalanceUpdateType.ReloadFullBalance);
            return Unit.Nothing;
        }
    }
}
