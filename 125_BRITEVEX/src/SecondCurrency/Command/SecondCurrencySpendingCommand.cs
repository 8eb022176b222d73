/*
 * Spends second currency on a payment page attribute and handles the outcome. Both public entry
 * points run the same flow and differ only in how the generic error popup is shown, through a
 * controller or through a view context. The flow shows an overlay while the spending service
 * purchases. On a gem shortage it triggers a run-out-of-gems feature offer, and on a general error
 * it shows the popup. It may then retry the purchase once if the balance now covers the price.
 * Callers receive only the result type.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.FeatureOffer.API;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Payments.API;
using BRITEVEX.Payments.API.Contracts.View;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.SecondCurrency.API.Converter;
using BRITEVEX.SecondCurrency.API.Model;
using XLog;

namespace BRITEVEX.SecondCurrency.Command
{
    public class SecondCurrencySpendingCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SecondCurrencySpendingCommand));

        private readonly IFeatureOfferService _featureOfferService;
        private readonly IOverlayFactory _overlayFactory;
        private readonly ISecondCurrencySpendingService _spendingService;
        private readonly ISecondCurrencyBalanceService _secondCurrencyBalance;
        private readonly IPaymentPopups _paymentPopups;

        public SecondCurrencySpendingCommand(
            ISecondCurrencySpendingService spendingService,
            ISecondCurrencyBalanceService secondCurrencyBalance,
            IPaymentPopups paymentPopups,
            IFeatureOfferService featureOfferService,
            IOverlayFactory overlayFactory)
        {
            _spendingService = spendingService;
            _secondCurrencyBalance = secondCurrencyBalance;
            _paymentPopups = paymentPopups;
            _featureOfferService = featureOfferService;
            _overlayFactory = overlayFactory;
        }

        /// <summary>
        /// The error popup is wrapped in a lambda, so it is only shown if the flow needs it.
        /// </summary>
        public Task<SecondCurrencySpendingResultType> Execute(
            IControllerBase controller,
            long paymentPageAttributeId,
            double price,
            int transactionSourceType,
            CurrencyId currencyId,
            bool openPaymentPageIfNotEnoughGems = true,
            bool showDefaultErrorPopup = true,
            bool resumePurchaseAfterRoog = false,
            CancellationToken token = default)
        {
            return ExecuteInternal(() => ShowErrorPopup(controller), controller.ViewContext, paymentPageAttributeId, price, transactionSourceType, currencyId, openPaymentPageIfNotEnoughGems, showDefaultErrorPopup, resumePurchaseAfterRoog, token);
        }

        public Task<SecondCurrencySpendingResultType> ExecuteInViewContext(
            IViewContext viewContext,
            long paymentPageAttributeId,
            double price,
            int transactionSourceType,
            CurrencyId currencyId,
            bool openPaymentPageIfNotEnoughGems = true,
            bool showDefaultErrorPopup = true,
            bool resumePurchaseAfterRoog = false,
            CancellationToken token = default)
        {
            return ExecuteInternal(() => ShowErrorPopupInViewContext(viewContext), viewContext, paymentPageAttributeId, price, transactionSourceType, currencyId, openPaymentPageIfNotEnoughGems, showDefaultErrorPopup, resumePurchaseAfterRoog, token);
        }

        /// <summary>
        /// The token is checked only between steps and is not passed to the purchase or the offer.
        /// Cancelling therefore skips the rest of the flow and returns the enum's default value,
        /// but does not stop a request already running.
        /// </summary>
        private async Task<SecondCurrencySpendingResultType> ExecuteInternal(Func<Task> showErrorPopup, IViewContext viewContext, long paymentPageAttributeId, double price, int transactionSourceType, CurrencyId currencyId, bool openPaymentPageIfNotEnoughGems, bool showDefaultErrorPopup, bool resumePurchaseAfterRoog, CancellationToken token = default)
        {
            var result = await DoPurchase(viewContext, paymentPageAttributeId, price, transactionSourceType, currencyId);

            if (token.IsCancellationRequested)
                return default(SecondCurrencySpendingResultType);

            await HandleUnsuccessfulResults(showErrorPopup, openPaymentPageIfNotEnoughGems, showDefaultErrorPopup, result, transactionSourceType);

            if (token.IsCancellationRequested)
                return default(SecondCurrencySpendingResultType);

            // After purchase of a certain amount of gems, the current purchase needs to be attempted once again
            if (result.Type == SecondCurrencySpendingResultType.NotEnoughBalance
                && openPaymentPageIfNotEnoughGems
                && resumePurchaseAfterRoog
                && _secondCurrencyBalance.GetCurrencyBalance(currencyId) >= price)
            {
                // The retry passes false for both the payment page flag and the resume flag, so it
                // runs at most once, and a second shortage simply returns NotEnoughBalance. The
                // balance is checked whatever the currency, even though the offer only opens for
                // gems. Example: with a price of 50 and a balance of 60 after the offer, the
                // purchase is attempted again.
                return await ExecuteInternal(showErrorPopup, viewContext, paymentPageAttributeId, price, transactionSourceType, currencyId, false, showDefaultErrorPopup, false, token);
            }

            return result.Type;
        }

        private async Task<SecondCurrencySpendingResult> DoPurchase(IViewContext viewContext, long paymentPageAttributeId, double price, int transactionSourceType, CurrencyId currencyId)
        {
            // The overlay handle is disposed once the awaited purchase finishes, whether it
            // returns or throws.
            using (_overlayFactory.Show(viewContext))
            {
                Log.Info($"IPS purchase in progress. PageAttributeId: {paymentPageAttributeId}, Price: {price}, TransactionSourceType {transactionSourceType}, CurrencyId {currencyId}");
                return await _spendingService.Purchase(paymentPageAttributeId, price, transactionSourceType, currencyId);
            }
        }

        private Task HandleUnsuccessfulResults(Func<Task> showErrorPopup, bool openPaymentPageIfNotEnoughGems, bool showDefaultErrorPopup, SecondCurrencySpendingResult result, int transactionSourceType)
        {
            Log.Info($"Purchase result type = {result.Type}");

            switch (result.Type)
            {
                case SecondCurrencySpendingResultType.NotEnoughBalance:
                    // Only gem shortages open the offer. The missing amount is cast to long, which
                    // truncates, so 12.7 becomes 12.
                    if (openPaymentPageIfNotEnoughGems && result.CurrencyId == CurrencyId.Gem)
                        return HandleNotEnoughCurrency((long) result.MissingSecondCurrencyValue, transactionSourceType);
                    break;
                case SecondCurrencySpendingResultType.GeneralError:
                    // A general error shows the popup only when this is allowed; every other
                    // result type falls through to a completed task.
                    if (showDefaultErrorPopup)
                        return showErrorPopup();
                    break;
            }

            return Core.Utils.TaskUtils.CompletedTask;
        }

        private Task HandleNotEnoughCurrency(long missingValue, int transactionSourceType)
        {
            Log.Info("Triggering RunOutOfGems offer.");

            // The offer data carries the missing amount and the transaction source type converted
            // to its run-out counterpart.
            var triggerData = new FeatureOfferSecondCurrencyData(
                FeatureOfferTrigger.GemsPackRunOutDuringPurchase,
                FeatureOfferType.GemsPackRunOut,
                missingValue,
                ConvertOriginalSourceType(transactionSourceType),
                FeatureOfferDisplayType.Default);
            return _featureOfferService.Trigger(triggerData);
        }

        /// <summary>
        /// Casts the int to TransactionSourceType, converts it, then casts the result back, so
        /// callers keep working with ints.
        /// </summary>
        private int ConvertOriginalSourceType(int originalTransactionSourceType)
        {
            return (int)TransactionSourceTypeConverter.ConvertToRunOutOfSecondCurrencyTransactionSourceType((TransactionSourceType) originalTransactionSourceType);
        }

        /// <summary>
        /// Shows the generic title, message and OK button through the controller.
        /// </summary>
        private Task ShowErrorPopup(IControllerBase controller)
        {
            Log.Info("Showing error popup");
            return _paymentPopups.ShowSmallGenericPopup(controller,
                TextResources.AppResources.Popups_title_OopsWithDots,
                TextResources.AppResources.SomethingWentWrong,
                TextResources.AppResources.Popups_btnName_Ok);
        }

        /// <summary>
        /// Shows the same popup as ShowErrorPopup, but through a view context instead of a
        /// controller.
        /// </summary>
        private Task ShowErrorPopupInViewContext(IViewContext viewContext)
        {
            Log.Info("Showing error popup");
            return _paymentPopups.ShowSmallGenericPopupInViewContext(viewContext,
                TextResources.AppResources.Popups_title_OopsWithDots,
                TextResources.AppResources.SomethingWentWrong,
                TextResources.AppResources.Popups_btnName_Ok);
        }
    }
}
