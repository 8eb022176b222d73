/*
 * Offers a quick purchase of the piggy bank when its goal is reached and plays the break flow
 * after payment. A GoalReached event refreshes the piggy data, logs analytics, loads the piggy
 * payment page and keeps its first option. It then publishes ShowPiggyQuickBuy with the coin total
 * and cost and waits for one QuickBuyResult on the event bus. A positive result loads the popup
 * assets, runs the real-money payment flow and, on success, shows the break popup, whose Shown
 * event starts the break animation; a completed popup then credits the balance and refreshes the
 * piggy. The payment page and option fields are state shared by these later steps.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Core;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using PaymentPageTemplate.API;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Analytics;
using BRITEVEX.AutofacExtensions.Controller.Infra;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.GameState;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.EventBusExtensions.Slots;
using BRITEVEX.Payments.API.Analytics;
using BRITEVEX.Payments.API.Contracts.Service;
using BRITEVEX.Payments.API.Contracts.View;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Payments.API.Model.Result;
using BRITEVEX.PiggyBank.API.Events;
using BRITEVEX.PiggyBank.API.Model;
using BRITEVEX.PiggyBank.API.Service;
using BRITEVEX.PiggyBank.View;
using BRITEVEX.PiggyBank.View.Factory;
using BRITEVEX.PiggyBank.View.Utils;
using BRITEVEX.Trs.API.Contracts.Service;
using XLog;

namespace BRITEVEX.PiggyBank.Controller
{
    public class PiggyBankQuickBuyController : UIControllerBase
    {
        private readonly IPaymentFlow _paymentFlow;
        private readonly IPaymentSystem _paymentSystem;
        private readonly IPaymentPopups _paymentPopups;
        private readonly IBalanceProvider _balance;
        private readonly ITrsService _trsService;
        private readonly SlotomaniaAnalytics _analytics;
        private readonly IOverlayFactoryWithText _overlayFactory;
        private readonly IRemoteAssetsHandler _assetsHandler;
        /// <summary>
        /// Lazy&lt;T&gt; resolves the service on first use, in OnStart, rather than at
        /// construction.
        /// </summary>
        private readonly Lazy<IPiggyBankService> _piggyBankService;
        private readonly IApplicationStateHolder _applicationStateHolder;
        private readonly IEventBusService _eventBusService;
        private readonly IPiggyBankViewFactory _piggyBankViewFactory;
        private readonly GenericCommandProxy _commandProxy;
        private readonly ICurrencyFormatter _currencyFormatter;
        private static readonly Logger Log = LogManager.Default.GetLogger("PiggyBankQuickBuyController");

        /// <summary>
        /// Set by OnPiggyBankServiceGoalReached and read later by the purchase, analytics and
        /// completion steps; they hold the page and option from the most recent goal.
        /// </summary>
        private Option<object> _piggyPaymentOption;
        private PaymentPage<object> _piggyPaymentPage;
        /// <summary>
        /// Guards BuyBreakPiggyBank against re-entry while a purchase is running. It is reset in
        /// that method's finally block.
        /// </summary>
        private bool _buying;
        private IBuyBreakPiggyBankPopup _popup;
        private IPigBreakAnimator _animator;
        /// <summary>
        /// Cancelled by OnPiggyPopupShown when the break animation ends, which closes the popup
        /// through the linked token. It is null while no popup flow is running.
        /// </summary>
        private CancellationTokenSource _closePopupCts;
        /// <summary>
        /// Subscription to QuickBuyResult, disposed on the first result, on stop and when the break
        /// completes.
        /// </summary>
        private IDisposable _quickBuyResultSubscription;

        public override bool HasFastInitialization => true;

        public PiggyBankQuickBuyController(
            IPaymentFlow paymentFlow, IPaymentSystem paymentSystem, IPaymentPopups paymentPopups,
            IBalanceProvider balance, UIFactory uiFactory, ITrsService trsService, SlotomaniaAnalytics analytics,
            IOverlayFactoryWithText overlayFactory, IRemoteAssetsHandler assetsHandler,
            Lazy<IPiggyBankService> piggyBankService, IEventBusService eventBusService,
            IApplicationStateHolder applicationStateHolder, IPiggyBankViewFactory piggyBankViewFactory,
            GenericCommandProxy commandProxy, ICurrencyFormatter currencyFormatter)
            : base(uiFactory, overlayFactory)
        {
            _paymentFlow = paymentFlow;
            _paymentSystem = paymentSystem;
            _paymentPopups = paymentPopups;
            _balance = balance;
            _trsService = trsService;
            _analytics = analytics;
            _overlayFactory = overlayFactory;
            _assetsHandler = assetsHandler;
            _piggyBankService = piggyBankService;
            _applicationStateHolder = applicationStateHolder;
            _eventBusService = eventBusService;
            _piggyBankViewFactory = piggyBankViewFactory;
            _commandProxy = commandProxy;
            _currencyFormatter = currencyFormatter;
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            _piggyBankService.Value.GoalReached += OnPiggyBankServiceGoalReached;
        }

        protected override void OnStop()
        {
            _quickBuyResultSubscription.DisposeIfNotNull();
            _piggyBankService.Value.GoalReached -= OnPiggyBankServiceGoalReached;
            // Disposes the popup from the last purchase, if one was created.
            _popup?.Popup.Dispose();
        }

        /// <summary>
        /// The animator is disposed only here, not on stop.
        /// </summary>
        protected override void OnDispose()
        {
            _animator?.Dispose();
        }

        /// <summary>
        /// async void event handler: each await is followed by an IsControllerAlive check, so a
        /// stopped controller does no more work. The data is refreshed first because the tooltip
        /// below uses its TotalCoins.
        /// </summary>
        private async void OnPiggyBankServiceGoalReached(double goal)
        {
            await _piggyBankService.Value.RefreshPiggyBank();
            if (!IsControllerAlive || _piggyBankService.Value.Data == null)
            {
                return;
            }

            _analytics.LogEvent(_analytics.CreateEventBuilder(
                    BuyActionEvents.UserBuyActionEvent(TransactionSourceType.pigBank, _applicationStateHolder.ApplicationState,
                        "BUSINESS_MONITORING"))
                .ApplyFunnel("transaction")
                .Build());

            _piggyPaymentPage = await _paymentSystem.GetPaymentPageForPiggy(StopToken, ViewContext);
            if (!IsControllerAlive)
            {
                return;
            }

            // A missing page or an empty option list logs a failed impression and shows no offer.
            if (_piggyPaymentPage?.options == null || _piggyPaymentPage.options.Count == 0)
            {
                _analytics.LogEvent(_analytics.CreateEventBuilder(
                        MonetizationDialogImpressionEvents.MonetizationDialogImpressionFailEvent(string.Empty,
                            string.Empty, 0, null))
                    .ApplyFunnel("transaction")
                    .Build());
                return;
            }

            // Only the first option on the page is offered.
            _piggyPaymentOption = _piggyPaymentPage.options[0];
            _analytics.LogEvent(_analytics.CreateEventBuilder(
                    MonetizationDialogImpressionEvents.MonetizationDialogImpressionSuccessEvent(
                        _piggyPaymentPage.GetBackgroundUrl(),
                        _piggyPaymentOption.skuData.id.ToString(),
                        _piggyPaymentOption.cost,
                        null))
                .ApplyFunnel("transaction")
                .Build());

            _eventBusService.Publish("BRITEVEX.PiggyBank.API", "ShowPiggyQuickBuy",
                new PiggyTooltipData(_piggyBankService.Value.Data.TotalCoins, _piggyPaymentOption.cost));
            // The answer comes back later as a bool on the same channel; true starts the purchase.
            _quickBuyResultSubscription =
                _eventBusService.Subscribe("BRITEVEX.PiggyBank.API", "QuickBuyResult",
                    (bool isBought) => OnPiggyQuickBuyResult(isBought));
        }

        /// <summary>
        /// The subscription is dropped first, so one offer yields at most one handled result. A
        /// false result only logs a cancel event.
        /// </summary>
        private void OnPiggyQuickBuyResult(bool isBought)
        {
            _quickBuyResultSubscription.DisposeIfNotNull();
            if (isBought)
            {
                BuyBreakPiggyBank();
            }
            else
            {
                _analytics.LogEvent(_analytics.CreateEventBuilder(
                        PaymentTrackingEvents.PaymentPageUserActionCanceledEvent(string.Empty, string.Empty, 0,
                            "BUSINESS_MONITORING"))
                    .ApplyFunnel("transaction")
                    .Build());
            }
        }

        private async void BuyBreakPiggyBank()
        {
            // A second positive result that arrives while a purchase is running is ignored.
            if (_buying)
            {
                return;
            }

            _buying = true;

            _analytics.LogEvent(_analytics.CreateEventBuilder(
                    MonetizationDialogImpressionEvents.MonetizationDialogUserActionCompletedEvent(
                        _piggyPaymentPage.GetBackgroundUrl(),
                        _piggyPaymentOption.skuData.id.ToString(),
                        _piggyPaymentOption.cost,
                        null))
                .ApplyFunnel("transaction")
                .Build());

            try
            {
                // The popup assets are loaded before any payment. A failed load or a stopped
                // controller ends the flow before anything is charged.
                bool loadSuccessful =
                    await _assetsHandler.RequestAndWait("break_piggy_bank_popup", StopToken, ViewContext, OverlayFactory);
                if (!IsControllerAlive || !loadSuccessful)
                {
                    return;
                }

                // Options priced in the second currency are refused; only a real-money purchase
                // goes ahead.
                if (_piggyPaymentOption.IsBuyingWithSecondCurrency)
                {
                    Log.Error("Piggy Bank can't be bought by gems");
                    return;
                }

                await BuyWithRealMoney(_piggyPaymentPage, _piggyPaymentOption);
                return;
            }
            catch (AppException e)
            {
                Log.Error("BuyBreakPiggyBankPopup flow failed", e);
            }
            finally
            {
                _buying = false;
            }
        }

        private async Task BuyWithRealMoney(PaymentPage<object> paymentPage, Option<object> option)
        {
            PaymentFlowResult flowResult;
            // The purchase-in-process overlay covers the whole payment flow and is removed when
            // the using block ends, before any result popup. The transaction is passed as a
            // delegate, so Buy calls it when it needs a transaction.
            using (_overlayFactory.WithPurchaseInProcessText(3000).Show(ViewContext))
            {
                Func<Task<CreateTransactionResult>> createTransactionResultFunc = () =>
                    _paymentSystem.CreateTransactionForPiggy(
                        option.mobileProductName, option.cost, paymentPage.pageId, option.optionId,
                        option.pageAttributeId, StopToken, TransactionSourceType.pigBank);
                flowResult = await _paymentFlow.Buy(PaymentType.PaymentPage, option.mobileProductName, option.cost,
                    createTransactionResultFunc, StopToken);
            }

            if (!IsControllerAlive)
            {
                return;
            }

            // Failed and Cancelled show the same failure popup, and UnknownByNetwork lets the
            // popup service choose based on the payment. Only OK goes on to the break popup, and
            // any other status does nothing.
            switch (flowResult.Status)
            {
                case PaymentFlowStatus.Restricted:
                    await _paymentPopups.ShowPaymentsRestrictedPopup(this);
                    break;
                case PaymentFlowStatus.Failed:
                    await _paymentPopups.ShowPurchaseFailedPopup(this, "");
                    break;
                case PaymentFlowStatus.Cancelled:
                    await _paymentPopups.ShowPurchaseFailedPopup(this, "");
                    break;
                case PaymentFlowStatus.OK:
                    await OnPurchaseCompleted(option);
                    break;
                case PaymentFlowStatus.UnknownByNetwork:
                    await _paymentPopups.ChooseAndShowPurchaseFailedPopup(this, flowResult.Payment);
                    break;
            }
        }

        private async Task OnPurchaseCompleted(Option<object> option)
        {
            // Captured before the popup is shown and later passed to CompletePiggyBreak as the
            // amount to credit.
            double purchasedAmount = _piggyBankService.Value.Data.TotalCoins;

            PiggyBankViewFactoryResult poputResult;
            using (OverlayFactory.Show(ViewContext))
            {
                poputResult = await _piggyBankViewFactory.CreatePiggyView(StopToken);
            }

            // No popup is shown when view creation fails or the controller stopped meanwhile.
            if (poputResult == null || !IsControllerAlive)
            {
                return;
            }

            _popup = poputResult.PopupView;
            _animator = poputResult.BreakAnimator;

            try
            {
                _closePopupCts = new CancellationTokenSource();
                // The popup closes on either controller stop or _closePopupCts, which
                // OnPiggyPopupShown cancels after the break animation.
                CancellationTokenSource combinePopupToken = CancellationTokenSource.CreateLinkedTokenSource(StopToken,
                    _closePopupCts.Token);

                _popup.SetBreakMode(true);
                string formattedAmount = _currencyFormatter.FormatWithSign(option.cost, option.currencyId);

                _popup.SetAmountAndCost(_piggyBankService.Value.Data, formattedAmount, option.IsBuyingWithSecondCurrency);
                _animator.SetRewards(_piggyBankService.Value.Data);
                _popup.WithWobble();
                // Shown is subscribed before ViewContext.Show, so the animation starts as soon as
                // the popup appears.
                _popup.Shown += OnPiggyPopupShown;

                try
                {
                    var result = await ViewContext.Show(_popup.Popup, combinePopupToken.Token,
                        ShowingBehaviors<AbstractNode>
                            .SnapshotBackShowingBehavior().ConfigureFade(settings =>
                            {
                                settings.InitialFadeCoefficient = 0.9f;
                            }));

                    // The balance is credited and the animator cancelled only when the show result
                    // reports completion and the controller is still alive.
                    if (IsControllerAlive && result.IsCompleted)
                    {
                        CompletePiggyBreak(purchasedAmount);
                        CancelAnimator();
                    }
                }
                catch (AppException e)
                {
                    Log.Error("BuyBreakPiggyBankPopup showing failed", e);
                }
                finally
                {
                    // The handler is removed here as well, in case the popup closed before Shown
                    // fired. The linked source is disposed at the same point.
                    _popup.Shown -= OnPiggyPopupShown;
                    combinePopupToken.Dispose();
                }
            }
            catch (AppException e)
            {
                Log.Error("BuyBreakPiggyBankPopup configurating failed", e);
            }
            finally
            {
                // Cleared so that OnPiggyPopupShown finds no source to cancel once this popup flow
                // is over.
                _closePopupCts = null;
            }
        }

        /// <summary>
        /// Unsubscribes itself, so the animation runs once per popup. A cancelled break animation
        /// is only traced, and the animator is dropped either way. If the controller is still
        /// alive, it then cancels the close source to shut the popup and updates the loyalty
        /// status.
        /// </summary>
        private async void OnPiggyPopupShown()
        {
            _popup.Shown -= OnPiggyPopupShown;
            _popup.PiggyAnimate();
            try
            {
                await _animator.Break();
            }
            catch (OperationCanceledException)
            {
                Log.Trace(LogCategory.Payments | LogCategory.Feature, "Cancel Piggy break animation");
            }
            finally
            {
                _animator = null;
            }

            if (!IsControllerAlive)
            {
                return;
            }

            if (_closePopupCts != null)
            {
                _closePopupCts.Cancel();
                _closePopupCts = null;
            }

            _trsService.UpdateLoyaltyStatus();
        }

        /// <summary>
        /// async void, not awaited by OnPurchaseCompleted. An insignificant amount, such as 0
        /// coins, logs a cancelled action event, but the balance steps below still run.
        /// </summary>
        private async void CompletePiggyBreak(double amount)
        {
            _quickBuyResultSubscription.DisposeIfNotNull();
            if (amount.IsInsignificant())
            {
                _analytics.LogEvent(_analytics.CreateEventBuilder(
                    MonetizationDialogImpressionEvents.MonetizationDialogUserActionCancelledEvent(
                        _piggyPaymentPage.GetBackgroundUrl(),
                        _piggyPaymentOption.skuData.id.ToString(),
                        _piggyPaymentOption.cost,
                        null))
                    .ApplyFunnel("transaction")
                    .Build());
            }

            // The response is unboxed straight to double, so the proxy has to return a boxed
            // double, or the cast throws InvalidCastException. The balance is then adjusted in
            // this order: reset the delta, set the real balance with the amount, then lower the
            // delta by that amount.
            object response = await _commandProxy.Execute("UserScoreService", "UpdateBalance");
            _balance.Balance.ResetDeltaSilent();
            _balance.Balance.SetRealBalanceSilent((double) response, amount);
            _balance.Balance.DecreaseDelta(amount);

            // The overlay stays up while the piggy data is refreshed after the break.
            using (OverlayFactory.Show(ViewContext))
                await _piggyBankService.Value.RefreshPiggyBank();
        }

        /// <summary>
        /// Null-safe, because OnPiggyPopupShown sets _animator to null once the animation ends.
        /// </summary>
        private void CancelAnimator()
        {
            _animator?.Cancel();
        }
    }
}
