/*
 * Shows the piggy bank purchase popup, runs the payment for it, plays the break animation and
 * finishes with the number of coins bought, or 0 on every failure or early exit. OnStart logs the
 * buy action and publishes the popup-opened event, then stops if there is no piggy data. Behind an
 * overlay, CreateAndSetupView creates the views, fetches a payment token and loads the payment
 * page. ShowPiggyPopup wires the popup events and awaits the popup until it closes, using a token
 * linked to StopToken and _closePopupCts. The buy button runs BuyBreakPiggyBank and then
 * BuyWithRealMoney, which acts on the payment status; a completed purchase records the coins,
 * breaks the pig, cancels _closePopupCts to close the popup and completes. OnStop unsubscribes and
 * disposes the popup, and OnDispose disposes the animator.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using SF.Common.UI;
using SF.Common.Utils;
using Core.Utils;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using XLog;
using SF.Common.Logging;
using Core = Monosyne.Core.Core;
using Movement = Monosyne.Core.Movement;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.GameState;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.Payments.API.Analytics;
using BRITEVEX.Payments.API.Contracts.Benefits;
using BRITEVEX.Payments.API.Contracts.View;
using BRITEVEX.Payments.API.Model.Result;
using BRITEVEX.PiggyBank.API.Model;
using BRITEVEX.PiggyBank.API.Service;
using BRITEVEX.PiggyBank.Command;
using BRITEVEX.PiggyBank.View;
using BRITEVEX.PiggyBank.View.Factory;
using BRITEVEX.PiggyBank.View.Utils;
using BRITEVEX.Promotions.Contracts;
using BRITEVEX.Promotions.Model;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Shared.PerksPlus.Controller;
using BRITEVEX.Shared.PerksPlus.View;
using BRITEVEX.Trs.API.Contracts.Service;
using SF.Common.View;
using BRITEVEX.Payments.API.Model;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.PiggyBank.Controller
{
    /// <summary>
    /// The double result passed to Complete is the number of coins bought: TotalCoins after a
    /// completed purchase, otherwise 0.
    /// </summary>
    public class BuyBreakPiggyBankController : UIControllerWithResultBase<double>
    {
        private readonly IPaymentPopups _paymentPopups;
        private readonly IPromotionProvider _promotions;
        private readonly IPiggyBankService _piggyBankService;
        private readonly SlotomaniaAnalytics _analytics;
        private readonly ITrsService _trsService;
        private readonly IControllerFactory _controllerFactory;
        private readonly IOverlayFactoryWithText _overlayFactory;
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly IApplicationStateHolder _applicationStateHolder;
        private readonly IPiggyBankViewFactory _piggyBankViewFactory;
        private readonly IExtraBenefitsFlow _extraBenefitsFlow;
        private readonly CommandFactory _commandFactory;

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(BuyBreakPiggyBankController));
        /// <summary>
        /// Stays 0 unless OnPurchaseCompleted sets it to TotalCoins, so closing the popup without
        /// buying completes with 0.
        /// </summary>
        private double _purchasedAmount = 0;

        private IBuyBreakPiggyBankPopup _popup;
        /// <summary>
        /// Created and disposed inside ShowPiggyPopup. Cancelling it closes the popup through the
        /// linked token, and ShowFeatureInfo passes its token to the tutorial. Once it is disposed,
        /// a later Cancel can throw ObjectDisposedException, which OnPurchaseCompleted catches.
        /// </summary>
        private CancellationTokenSource _closePopupCts;
        private IPigBreakAnimator _animator;
        /// <summary>
        /// "Piggy Full" when the bank is full, otherwise null; passed to the analytics calls and
        /// the payment flow.
        /// </summary>
        private string _dialogName;

        /// <summary>
        /// Set by the caller before start. It suppresses only the failure popup shown when the view
        /// cannot be created; BuyWithRealMoney still shows its popups.
        /// </summary>
        public bool Silent;
        public TransactionSourceType TransactionSourceType;
        public bool IsPiggyBankFull;

        /// <summary>
        /// True for both promo code sources; it makes SetPromocodeState use the animated variant.
        /// </summary>
        private bool IsUserCameFromPromoCode => TransactionSourceType == TransactionSourceType.PromocodePiggy 
                                                || TransactionSourceType == TransactionSourceType.PromocodePiggyWhale;
        
        public override bool HasFastInitialization => true;

        public BuyBreakPiggyBankController(
            IPaymentPopups paymentPopups,
            IPromotionProvider promotions,
            IPiggyBankService piggyBankService,
            UIFactory uiFactory,
            SlotomaniaAnalytics analytics,
            ITrsService trsService,
            IControllerFactory controllerFactory,
            IOverlayFactoryWithText overlayFactoryWithText,
            IExtraBenefitsFlow extraBenefitsFlow,
            IEventBusPublisher eventBusPublisher,
            IApplicationStateHolder applicationStateHolder,
            IPiggyBankViewFactory piggyBankViewFactory,
            CommandFactory commandFactory)
            : base(uiFactory, overlayFactoryWithText)
        {
            _paymentPopups = paymentPopups;
            _promotions = promotions;
            _piggyBankService = piggyBankService;
            _analytics = analytics;
            _trsService = trsService;
            _controllerFactory = controllerFactory;
            _overlayFactory = overlayFactoryWithText;
            _eventBusPublisher = eventBusPublisher;
            _applicationStateHolder = applicationStateHolder;
            _piggyBankViewFactory = piggyBankViewFactory;
            _extraBenefitsFlow = extraBenefitsFlow;
            _commandFactory = commandFactory;
        }

        /// <summary>
        /// IsPiggyBankFull must be set before initialization, because the dialog name is fixed here
        /// and never recomputed.
        /// </summary>
        protected override void OnInitialize() =>
            _dialogName = IsPiggyBankFull ? "Piggy Full" : null;

        protected override async void OnStart()
        {
            // Logged before the data check, so the buy action is recorded even when the controller
            // exits at once with 0.
            _analytics.LogEvent(_analytics
                .CreateEventBuilder(BuyActionEvents.UserBuyActionEvent(TransactionSourceType, _applicationStateHolder.ApplicationState, "BUSINESS_MONITORING"))
                .ApplyFunnel("transaction")
                .Build());

            _eventBusPublisher.Publish("Payments.Popup", "PaymentPopupOpened", PaymentPageType.Piggy);

            // Without piggy data no view is created and the controller completes with 0.
            if (_piggyBankService.Data == null)
            {
                Log.Error("No piggy bank data");
                Complete(0);
                return;
            }

            bool viewCreated;

            // The overlay covers view creation, the token request and the payment page load, and
            // is disposed as soon as the await returns.
            using (OverlayFactory.Show(ViewContext))
                viewCreated = await CreateAndSetupView();

            // The controller can be stopped during the await; if so, no popup is shown.
            if (!IsControllerAlive)
            {
                Complete(0);
                return;
            }

            // Creation failed. An impression failure is logged with empty identifiers and a zero
            // value, the failure popup is shown unless Silent is set, and the controller completes
            // with 0.
            if (!viewCreated)
            {
                Log.Warn(LogCategory.Feature | LogCategory.Payments, "Unable to display monetization dialog");
                _analytics.LogEvent(_analytics
                    .CreateEventBuilder(MonetizationDialogImpressionEvents.MonetizationDialogImpressionFailEvent(
                        string.Empty, string.Empty, 0, _dialogName))
                    .ApplyFunnel("transaction").Build());
                await ShowPurchaseFailedPopup();
                Complete(0);
                return;
            }

            await ShowPiggyPopup();
        }

        private async Task ShowPiggyPopup()
        {
            // The background load awaits, so the controller is checked again before any event is
            // wired.
            await SetPopupBackground();
            if (!IsControllerAlive)
            {
                Complete(0);
                return;
            }

            // These handlers run when the popup is displayed and stay attached until OnStop
            // removes them. BuyBreakPiggyBank, by contrast, is detached in the finally block
            // below.
            _popup.Shown += SetupBenefits;
            _popup.Shown += InitPerksPlusController;
            _popup.InfoButtonClicked += ShowFeatureInfo;

            // Only the two loss-popup sources log an extra opening event; every other source skips
            // it.
            if (TransactionSourceType == TransactionSourceType.LossPopupHighestPackMPBDeluxe)
            {
                _analytics.LogEvent(_analytics
                    .CreateEventBuilder(ES.Event("PIGGY_OPENED_BY_BEST_VALUE"))
                    .ApplyFunnel("transaction")
                    .Build());
            }
            else if (TransactionSourceType == TransactionSourceType.LossPopupOnlyPackMMMPBDeluxe)
            {
                _analytics.LogEvent(_analytics
                    .CreateEventBuilder(ES.Event("PIGGY_OPENED_BY_ONLY_PIGGY"))
                    .ApplyFunnel("transaction")
                    .Build());
            }
            
            _extraBenefitsFlow.TrackImpressionSuccess(_dialogName);
            
            // The buy handler is attached only while the popup is being shown.
            _popup.BuyBreakPiggyBank += BuyBreakPiggyBank;

            bool viewCompleted;
            CancellationTokenSource combinedToken = null;
            try
            {
                _closePopupCts = new CancellationTokenSource();
                // The popup closes when either the controller stops or _closePopupCts is
                // cancelled, for example after a completed purchase.
                combinedToken = CancellationTokenSource.CreateLinkedTokenSource(StopToken, _closePopupCts.Token);

                _popup.SetAmountAndCost(
                    _piggyBankService.Data, 
                    _extraBenefitsFlow.FormattedCostWithCurrencySign, false,
                    _extraBenefitsFlow.CanBePurchaseWithSlotoBucks);

                _animator.SetRewards(_piggyBankService.Data);

                // A full bank opens in the small state with the break-it-now intro; otherwise the
                // pig wobbles.
                if (IsPiggyBankFull)
                {
                    _popup.SetSmallState();
                    _popup.ShowBreakItNowIntro();
                }
                else
                    _popup.WithWobble();

                ShowPromotionIndicaion();

                // Awaits until the popup closes. The snapshot-back behaviour starts its fade at a
                // coefficient of 0.9.
                viewCompleted = (await ViewContext.Show(_popup.Popup, combinedToken.Token,
                        global::SF.Common.UI.ViewContext.ShowingBehaviorHelper.ConfigureFade(global::SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.SnapshotBackShowingBehavior(),
                            settings => settings.InitialFadeCoefficient = 0.9f))).IsCompleted;
            }
            finally
            {
                // Runs even if Show throws. After this point _closePopupCts is disposed, which is
                // why later cancellation attempts must tolerate ObjectDisposedException.
                combinedToken?.Dispose();
                _closePopupCts.Dispose();
                _popup.BuyBreakPiggyBank -= BuyBreakPiggyBank;
            }

            // When the view completes, the controller completes with whatever _purchasedAmount
            // holds, any running break animation is cancelled and a cancelled user action is
            // tracked.
            if (viewCompleted)
            {
                Log.Info(LogCategory.Feature | LogCategory.Payments, $"Completed purchase with purchaseAmount {_purchasedAmount}");
                Complete(_purchasedAmount);
                CancelAnimator();
                
                _extraBenefitsFlow.TrackUserActionCanceled(_dialogName);
            }
        }
        
        private async Task<bool> CreateAndSetupView()
        {
            // A null result or a stopped controller counts as failure, and the controller
            // completes with 0 here.
            var createViewsResult = await _piggyBankViewFactory.CreatePiggyView(StopToken);

            if (createViewsResult == null || !IsControllerAlive)
            {
                Log.Error("Failed to initialize piggy bank views");
                Complete(0);
                return false;
            }

            _popup = createViewsResult.PopupView;
            _animator = createViewsResult.BreakAnimator;

            // An empty or null token is treated like a stopped controller and ends with 0.
            var piggyBankPaymentToken = await _piggyBankService.GetPiggyBankPaymentTokenWithRetry(ViewContext, StopToken);
                                          
            if (!IsControllerAlive || string.IsNullOrEmpty(piggyBankPaymentToken))
            {
                Log.Error($"Piggy bank buy failed IsControllerAlive:{IsControllerAlive}, piggy token empty:{string.IsNullOrEmpty(piggyBankPaymentToken)}");
                Complete(0);
                return false;
            }

            Log.Info($"Piggy bank payment token successfully received. Getting payment page");
            
            // The token is sent under the key "token"; the boolean result of the page request
            // decides whether OnStart shows the popup or the failure path.
            var paymentPageResult = await _extraBenefitsFlow.GetPaymentPage(PaymentPageType.Piggy,
                new[] {new KeyValuePair<string, string>("token", piggyBankPaymentToken)});

            return paymentPageResult;
        }

        /// <summary>
        /// Async void event handler. The tutorial runs with the popup-close token, and the info
        /// button is re-enabled only if the controller is alive and the popup is not closing.
        /// </summary>
        private async void ShowFeatureInfo()
        {
            await _commandFactory.Get<ShowPiggyTutorialPopupCommand>().Execute(
                _extraBenefitsFlow.DynamicAssetId, ViewContext, _closePopupCts.Token);
            
            if (IsControllerAlive && !_closePopupCts.IsCancellationRequested)
                _popup.EnableInfoBtn();
        }

        /// <summary>
        /// Matches the PaymentPopupOpened event published at the start of OnStart.
        /// </summary>
        protected override void OnStop()
        {
            _eventBusPublisher.Publish("Payments.Popup", "PaymentPopupClosed", PaymentPageType.Piggy);
            
            if (_popup != null)
            {
                _popup.Shown -= InitPerksPlusController;
                _popup.Shown -= SetupBenefits;
                _popup.InfoButtonClicked -= ShowFeatureInfo;
                _popup.Popup.Dispose();
            }
        }

        protected override void OnDispose()
        {
            if (_animator != null)
            {
                _animator.Dispose();
                _animator = null;
            }
        }

        /// <summary>
        /// A stream is requested only when the popup supports dynamic backgrounds. If the
        /// controller stopped or the popup is gone, the stream is disposed here; otherwise it is
        /// handed to the popup.
        /// </summary>
        private async Task SetPopupBackground()
        {
            Stream stream = null;

            if (_popup.IsDynamicBackgroundSupported)
            {
                stream = await _commandFactory.Get<GetPiggyBankAssetsCommand>()
                    .LoadDynamicBg(_extraBenefitsFlow.DynamicAssetId, StopToken);
            }

            if (!IsControllerAlive || _popup == null)
            {
                stream.DisposeIfNotNull();
                return;
            }

            if (stream != null)
            {
                _popup.SetBackground(stream);
            }
        }

        private void ShowPromotionIndicaion()
        {
            // PromoCodeMultiplier holds a percentage, because the model builder multiplies it by
            // 100; for example, 0.5 from the server becomes 50. A multiplier that is not
            // insignificant at tolerance 0.01 shows only the promo code state and returns,
            // skipping both promotion blocks.
            if (!_piggyBankService.Data.GetModel(PiggyType.Cash).PromoCodeMultiplier.IsInsignificant(0.01))
            {
                SetPromocodeState(IsUserCameFromPromoCode);
                return;
            }
            else if (_promotions.Promotions.IsEnabled(GamePromotion.PiggyMoreCoins,
                "badge_on_piggy_popup"))
            {
                var data = _promotions.Promotions.Get(GamePromotion.PiggyMoreCoins)
                    .GetData<PiggyMoreCoinsData>();
                _popup.SetMoreCoinsPercentage(data.coinsPercentage);
                _popup.SetPromotionBalance(_piggyBankService.Data);
            }

            if (_promotions.Promotions.IsEnabled(GamePromotion.PiggySlotoClubBonus))
            {
                var data = _promotions.Promotions.Get(GamePromotion.PiggySlotoClubBonus)
                    .GetData<PiggySlotoClubBonusData>();

                _popup.SetSlotoClubPromotion(data.clubPercentage, data.label, _piggyBankService.Data);
            }
        }

        /// <summary>
        /// Animation is used only when the user arrived from a promo code source.
        /// </summary>
        private void SetPromocodeState(bool withAnimation)
        {
            if (withAnimation)
                _popup.ShowPromocodeStateWithAnimation(_piggyBankService.Data, StopToken);
            else
                _popup.ShowPromocodeStateWithoutAnimation(_piggyBankService.Data);
        }

        private void InitPerksPlusController()
        {
            Log.Debug(LogCategory.Application | LogCategory.Init, "Init Perks Plus Controller");
            
            // The popup is cast to IPerksPlusView, so the popup must implement it or the cast
            // throws InvalidCastException.
            var parameters = new PerksPlusInAppController.Parameters((IPerksPlusView)_popup, InAppEventType.Piggy,
                GameFeature.PerksPlusPopup, GamePromotion.PerksPlusPopup, "cyp_piggy");

            var controller = _controllerFactory
                .CreateEx<PerksPlusInAppController, PerksPlusInAppController.Parameters>(parameters)
                .WithContext(ViewContext)
                .Build();
            
            AddController(controller);
        }

        private void SetupBenefits()
        {
            _extraBenefitsFlow.SetupExtraBenefitsBox(_popup.ExtraBenefitsContainer, PaymentPageType.Piggy);
        }

        /// <summary>
        /// Async void. It waits for the Increase animation, starts the pig animation and then
        /// starts the payment without awaiting it.
        /// </summary>
        private async void BuyBreakPiggyBank()
        {
            await _popup.Increase();
            _popup.PiggyAnimate();
            BuyWithRealMoney();
        }
        
        private async void BuyWithRealMoney()
        {
            PaymentFlowResult result;

            // The overlay stays up only while the payment call runs; the follow-up popups appear
            // after it is removed.
            using (_overlayFactory.WithPurchaseInProcessText(3000)
                .Show(ViewContext))
            {
                result = await _extraBenefitsFlow.BuyWithSlotoBucks(this, TransactionSourceType, PaymentType.PayPiggy, _dialogName);
            }

            // If the controller stopped during payment, the result is ignored and no popup or
            // completion follows.
            if (!IsControllerAlive) return;

            Log.Info(LogCategory.Feature | LogCategory.Payments, $"PaymentFlow result status {result.Status} after buying Piggy Bank");

            // Statuses not listed here do nothing, leaving the popup open.
            switch (result.Status)
            {
                case PaymentFlowStatus.Restricted:
                    await _paymentPopups.ShowPaymentsRestrictedPopup(this);
                    break;

                case PaymentFlowStatus.PurchaseFailed:
                    await _paymentPopups.ShowPurchaseFailedPopup(this);
                    break;

                // Cancelled resets the pig and shows the failure popup. Pending resets the pig
                // only and keeps the popup open.
                case PaymentFlowStatus.Cancelled:
                    _popup.DefaultPig();
                    await _paymentPopups.ShowPurchaseFailedPopup(this);
                    break;

                case PaymentFlowStatus.Completed:
                    await OnPurchaseCompleted();
                    break;

                case PaymentFlowStatus.PurchaseOrVerifyFailed:
                    await OnPurchaseFailed(result.Payment);
                    break;
                case PaymentFlowStatus.Pending:
                    _popup.DefaultPig();
                    break;
            }
        }

        /// <summary>
        /// The only place that honours Silent.
        /// </summary>
        private Task ShowPurchaseFailedPopup()
        {
            if (Silent) return TaskUtils.CompletedTask;
            return _paymentPopups.ShowPurchaseFailedPopup(this);
        }

        private async Task OnPurchaseCompleted()
        {
            // The amount is read before the animation, so it is the reported result even if the
            // break animation is cancelled.
            _purchasedAmount = _piggyBankService.Data.TotalCoins;

            // The break animation and popup close happen only when both views exist. The loyalty
            // update and completion run in either case.
            if (_popup != null && _animator != null)
            {
                _popup.SetBreakMode(true);
                _popup.HidePerksPlusIndication();
                _popup.HideExtraBenefitsBox();

                try
                {
                    await _animator.Break();
                }
                catch (OperationCanceledException)
                {
                    Log.Trace(LogCategory.Feature | LogCategory.Payments, "Cancelled animation");
                }
                finally
                {
                    // Cleared in finally, so CancelAnimator and OnDispose no longer reach an
                    // animator that has already broken.
                    _animator = null;
                }

                try
                {
                    // Closes the popup through the linked token. If the popup already closed, the
                    // source is disposed and the exception is ignored.
                    _closePopupCts.Cancel();
                }
                catch (ObjectDisposedException)
                {
                    // The popup has already closed.
                }
            }

            // Loyalty status is refreshed before the controller completes with the purchased
            // amount.
            _trsService.UpdateLoyaltyStatus();
            Complete(_purchasedAmount);
        }
        
        private async Task OnPurchaseFailed(global::InAppPurchases.IPayment<PaymentExtra> payment)
        {
            // True when the store reports the purchase as Purchased and the verify status is
            // anything other than Failed. In that case the popup is closed and, after the failure
            // popup, the controller completes with 0. Otherwise the pig is reset and the popup
            // stays open for another attempt.
            var isVerifyFailed = payment.Purchase != null && payment.Purchase.Status == global::InAppPurchases.PurchaseStatus.Purchased &&
                                 payment.VerifyStatus != global::InAppPurchases.VerifyStatus.Failed;

            if (isVerifyFailed)
            {
                ClosePopup();
            }
            else
            {
                _popup.DefaultPig();
            }
            
            await _paymentPopups.ChooseAndShowPurchaseFailedPopup(this, payment);

            if (isVerifyFailed)
            {
                Complete(0);
                return;
            }
        }

        /// <summary>
        /// Null-safe: after a break has finished, _animator is null and nothing happens.
        /// </summary>
        private void CancelAnimator() => _animator?.Cancel();
        private void ClosePopup() => _closePopupCts?.Cancel();
    }


}
