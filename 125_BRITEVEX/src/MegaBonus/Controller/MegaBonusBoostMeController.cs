/*
 * Shows a single-offer popup for the mega jackpot booster and runs its real-money purchase.
 * OnStart logs a buy-action event, downloads the popup's remote assets, fetches the payment page
 * under an overlay, and shows the popup with the first option's multiplier, day count and cost. A
 * buy click goes through OnBuyButtonClicked to BuyWithRealMoney, which runs the payment flow and,
 * by status, either shows a popup or hands off to OnPurchaseCompleted or OnPurchaseFailed. The
 * controller's result is set through the Complete helpers, and _cancellationTokenSource is shared
 * between OnStart and ClosePopup so purchase handlers can end the popup while OnStart is still
 * awaiting it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.Api.Events;
using BRITEVEX.Payments.API.Analytics;
using BRITEVEX.Boosters.API.Model;
using BRITEVEX.Boosters.API.Service;
using BRITEVEX.Contracts.GameState;
using BRITEVEX.MegaBonus.View;
using BRITEVEX.Payments.API.Contracts.Service;
using BRITEVEX.Payments.API.Contracts.View;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Payments.API.Model.Result;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Trs.API.Contracts.Service;
using SF.Common.UI;
using SF.Common.View;
using Monosyne.Scene.V3;
using XLog;

namespace BRITEVEX.MegaBonus.Controller
{
    public class MegaBonusBoostMeController : UIControllerWithResultBase<MegaBonusBoostMeResult>
    {
        private static readonly XLog.Logger Log = LogManager.Default.GetLogger(nameof(MegaBonusBoostMeController));
        /// <summary>
        /// Sent as the dialog name in every monetization analytics event this controller logs.
        /// </summary>
        private const string DialogName = "MegaBonusBoostMePopup";
        private readonly IPaymentSystem _paymentSystem;
        private readonly IPaymentFlow _paymentFlow;
        private readonly IPaymentPopups _paymentPopups;
        private readonly ITrsService _trsService;
        private readonly SlotomaniaAnalytics _analytics;
        private readonly IBoostersService _boostersService;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly DynamicConfig.IDynamicConfig _dynamicConfig;
        private readonly IApplicationStateHolder _applicationStateHolder;
        /// <summary>
        /// Created just before the popup is shown and cleared once Show returns; ClosePopup cancels
        /// it to end the popup from the purchase path.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;

        public MegaBonusBoostMeController(
            UIFactory uiFactory,
            IPaymentSystem paymentSystem,
            IPaymentFlow paymentFlow,
            IPaymentPopups paymentPopups,
            ITrsService trsService,
            SlotomaniaAnalytics analytics,
            IBoostersService boostersService,
            IOverlayFactory overlayFactory,
            IRemoteAssetsHandler assetsHandler,
            DynamicConfig.IDynamicConfig dynamicConfig,
            IApplicationStateHolder applicationStateHolder) : base(uiFactory, overlayFactory)
        {
            _paymentSystem = paymentSystem;
            _paymentFlow = paymentFlow;
            _paymentPopups = paymentPopups;
            _trsService = trsService;
            _analytics = analytics;
            _boostersService = boostersService;
            _assetsHandler = assetsHandler;
            _dynamicConfig = dynamicConfig;
            _applicationStateHolder = applicationStateHolder;
        }

        public override bool HasFastInitialization => true;

        protected override void OnInitialize()
        {
        }

        protected override async void OnStart()
        {
            // Logged before the asset download, so the event is recorded even when the download or
            // the page fetch fails.
            _analytics.LogEvent(
                _analytics.CreateEventBuilder(BuyActionEvents.UserBuyActionEvent(
                        TransactionSourceType.MegaJackpotBooster,
                        _applicationStateHolder.ApplicationState,
                        "BUSINESS_MONITORING"))
                    .ApplyFunnel("transaction")
                    .Build());

            // The timeout, in seconds, comes from dynamic config and is passed to RequestAndWait
            // together with StopToken.
            var downloadTimeoutSec = _dynamicConfig.Get<int>("remote_resources:default_tag_download_timeout_sec");
            var downloadResult = await _assetsHandler
                .RequestAndWait("mega_bonus_boost_me_popup", StopToken, ViewContext, OverlayFactory, downloadTimeoutSec);

            // The controller must still be alive and the download must have succeeded; either
            // failing completes with Failed through the else branch.
            if (IsControllerAlive & downloadResult)
            {
                using (var popup = UIFactory.CreateAndInitialize<MegaBonusBoostMePopup>())
                {
                    PaymentPage<BoostersData> paymentPage;
                    // The overlay is visible only while the payment page is awaited; leaving the
                    // using block hides it.
                    using (OverlayFactory.Show(ViewContext))
                    {
                        paymentPage = await _paymentSystem.GetPaymentPage<BoostersData>(PaymentPageType.MegaJackpotBooster);
                    }

                    // No payment page means nothing can be offered, so the controller completes
                    // Failed and logs the fail impression.
                    if (paymentPage == null)
                    {
                        CompleteFailed();
                        return;
                    }

                    // Only the first option is offered, so the page needs at least one option.
                    var option = paymentPage.options[0];
                    _analytics.LogEvent(
                        _analytics.CreateEventBuilder(
                            MonetizationDialogImpressionEvents.MonetizationDialogImpressionSuccessEvent(paymentPage.GetBackgroundUrl(), option.skuData.id.ToString(), option.cost, DialogName))
                            .ApplyFunnel("transaction")
                            .Build());

                    // The lambda captures this option and page, so a click buys exactly what the
                    // popup displays.
                    popup.BuyButtonClicked += () => OnBuyButtonClicked(option, paymentPage);

                    // The source must exist before Show is awaited, because ClosePopup cancels it
                    // while the popup is up.
                    _cancellationTokenSource = new CancellationTokenSource();

                    try
                    {
                        // The duration is cast to int and integer-divided by 86400, so 172800
                        // shows 2 and 100000 shows 1.
                        var result = await ViewContext.Show<Monosyne.Unit, AbstractNode>(
                            popup.With(option.skuData.data.multiplier, (int) option.skuData.data.duration / 86400, option.cost), _cancellationTokenSource.Token);

                        // A successful purchase or a verify failure ends the popup by cancelling
                        // the token, and those handlers set the result themselves. This branch
                        // only handles a result that reports IsCompleted, logging it as a
                        // cancelled user action.
                        if (result.IsCompleted)
                        {
                            _analytics.LogEvent(
                                _analytics.CreateEventBuilder(
                                        MonetizationDialogImpressionEvents.MonetizationDialogUserActionCancelledEvent(
                                            paymentPage.GetBackgroundUrl(), option.skuData.id.ToString(), option.cost, DialogName))
                                    .ApplyFunnel("transaction")
                                    .Build());
                            CompleteCancelled();
                        }
                    }
                    finally
                    {
                        // Cleared when Show ends by any path, so the source is only set while the
                        // popup is displayed.
                        _cancellationTokenSource = null;
                    }
                }
            }
            else
            {
                CompleteFailed();
            }
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
        }

        /// <summary>
        /// The completed-action event is logged on every click, before the currency is checked.
        /// </summary>
        private void OnBuyButtonClicked(Option<BoostersData> option, PaymentPage<BoostersData> paymentPage)
        {
            _analytics.LogEvent(
                _analytics.CreateEventBuilder(
                        MonetizationDialogImpressionEvents.MonetizationDialogUserActionCompletedEvent(paymentPage.GetBackgroundUrl(), option.skuData.id.ToString(), option.cost, DialogName))
                    .ApplyFunnel("transaction")
                    .Build());

            // An option priced in the second currency is only logged as an error: nothing is
            // bought and the controller is not completed, so the popup stays open.
            if (option.IsBuyingWithSecondCurrency)
            {
                Log.Error("Mega Bonus booster can't be bought by gems");
            }
            else
            {
                BuyWithRealMoney(option, paymentPage);
            }
        }

        /// <summary>
        /// One overlay covers the whole payment flow. Transaction creation is passed as a delegate,
        /// so the payment flow decides when to create the internal transaction.
        /// </summary>
        private async void BuyWithRealMoney(Option<BoostersData> option, PaymentPage<BoostersData> paymentPage)
        {
            PaymentFlowResult baseResult;
            using (OverlayFactory.Show(ViewContext))
            {
                Func<Task<CreateTransactionResult>> action =
                    () => _paymentSystem.CreateTransaction(PaymentType.Internal, option.mobileProductName, option.cost, paymentPage.pageId, option.optionId,
                        option.pageAttributeId, TransactionSourceType.MegaJackpotBooster);

                baseResult = await _paymentFlow.Buy(PaymentType.Google, option.mobileProductName, option.cost, action, StopToken);
            }

            Log.Info(LogCategory.Feature | LogCategory.Payments, $"PaymentFlow result status {baseResult.Status} after buying bonanza booster");
            // Only Succeeded and some VerifyingFailed results close the popup. Cancelled shows the
            // restricted popup, CreationFailed and BuyingFailed show the same generic failure
            // popup with an empty message, and these leave the offer open for another click. Any
            // status not listed does nothing.
            switch (baseResult.Status)
            {
                case PaymentFlowStatus.Cancelled:
                    await _paymentPopups.ShowPaymentsRestrictedPopup(this);
                    break;
                case PaymentFlowStatus.CreationFailed:
                    await _paymentPopups.ShowPurchaseFailedPopup(this, string.Empty);
                    break;
                case PaymentFlowStatus.BuyingFailed:
                    await _paymentPopups.ShowPurchaseFailedPopup(this, string.Empty);
                    break;
                case PaymentFlowStatus.Succeeded:
                    await OnPurchaseCompleted(option);
                    break;
                case PaymentFlowStatus.VerifyingFailed:
                    await OnPurchaseFailed(baseResult.Payment);
                    break;
            }
        }

        /// <summary>
        /// Order matters: loyalty is refreshed, the offer popup is closed, the success popup is
        /// awaited, then the booster is added and the controller completes PaymentSuccess.
        /// </summary>
        private async Task OnPurchaseCompleted(Option<BoostersData> option)
        {
            Log.Info(LogCategory.Feature | LogCategory.Payments, "Purchase completed");
            _trsService.UpdateLoyaltyStatus();

            ClosePopup();

            // TimeToFinish keeps the raw duration, unlike the day count shown in the offer popup.
            // Type and ClubPoints are not assigned here, so they keep whatever
            // BuyMegaBonanzaResult gives them.
            var result = new BuyMegaBonanzaResult
            {
                IsSuccess = true,
                Multiplier = option.skuData.data.multiplier,
                Cost = option.cost,
                SrPoints = option.srPoints,
                TimeToFinish = (int) option.skuData.data.duration
            };

            await _paymentPopups.ShowSuccessBoostersPopup(this, (int) result.Type,
                result.TimeToFinish,
                result.Cost,
                result.SrPoints,
                result.ClubPoints);

            _boostersService.AddBooster(result);

            CompletePaymentSuccess();
        }

        private async Task OnPurchaseFailed(InAppPurchases.IPayment<PaymentExtra> payment)
        {
            Log.Warn(LogCategory.Feature | LogCategory.Payments, "Purchase failed");

            // Verification counts as failed only when a purchase exists, its status is Purchased,
            // and it is not Verified.
            var isVerifyFailed = payment.Purchase != null && payment.Purchase.Status ==
                                 InAppPurchases.PurchaseStatus.Purchased &&
                                 payment.VerifyStatus != InAppPurchases.VerifyStatus.Verified;
            // The offer popup is closed before the failure popup is shown, and the controller
            // completes PaymentFailed after it, only in that case. Any other failure leaves the
            // offer popup open.
            if (isVerifyFailed)
            {
                ClosePopup();
            }

            await _paymentPopups.ChooseAndShowPurchaseFailedPopup(
                this,
                payment);

            if (isVerifyFailed)
            {
                CompletePaymentFailed();
            }
        }

        private void CompleteFailed()
        {
            // No page data is available on this path, so the fail event carries empty URL and SKU
            // and a cost of 0.
            _analytics.LogEvent(
                _analytics.CreateEventBuilder(
                        MonetizationDialogImpressionEvents.MonetizationDialogImpressionFailEvent(string.Empty, string.Empty, 0, DialogName))
                    .ApplyFunnel("transaction")
                    .Build());

            Complete(MegaBonusBoostMeResult.Failed);
        }

        private void CompleteCancelled()
        {
            Complete(MegaBonusBoostMeResult.Cancelled);
        }

        private void CompletePaymentSuccess()
        {
            Complete(MegaBonusBoostMeResult.PaymentSuccess);
        }

        private void CompletePaymentFailed()
        {
            Complete(MegaBonusBoostMeResult.PaymentFailed);
        }

        /// <summary>
        /// This works only while the popup is displayed, because _cancellationTokenSource is set
        /// just for that span. Cancelling it ends the awaited Show in OnStart.
        /// </summary>
        private void ClosePopup()
        {
            _cancellationTokenSource.Cancel();
        }
    }
}
