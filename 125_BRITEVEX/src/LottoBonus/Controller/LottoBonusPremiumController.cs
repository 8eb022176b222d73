/*
 * Runs the paid premium lotto bonus, from opening its payment screen to collecting the reward.
 * OnStart first gives "before premium" in-app messages a chance to show, and Resume loads the
 * resources and settings and shows either a normal screen or a restore screen. The purchase goes
 * through BuyWithRealMoney and HandlePurchaseCompleted into OnPurchaseSuccess, and then
 * OnShuffleButtonClicked and Finish draw and collect the bonus. A purchase-recovery handler can
 * mark the bonus as bought while a purchase is running. It cancels the payment token and waits on
 * _isPurchaseInProgressTcs so that the success path runs only once, tracked by _isBought.
 */
using ContentSystem;
using Core.Utils;
using DynamicConfig;
using EventBus;
using EventBus.Extensions;
using InAppPurchases;
using Linq.Extras;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Core;
using Monosyne.Ext;
using Monosyne.Ext.Scene;
using Monosyne.Scene.V3;
using Monosyne.Tools;
using Newtonsoft.Json;
using Nito.AsyncEx;
using RemoteResources;
using RSG;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Bonuses.API.Contracts;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.CommonViews.Overlays;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.GameState;
using BRITEVEX.Contracts.Notifications;
using BRITEVEX.InApp.API.Common;
using BRITEVEX.InApp.API.Interfaces;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.Shared.Common.Model;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.FeaturesTracking;
using BRITEVEX.Localization.API;
using BRITEVEX.LottoBonus.Animation;
using BRITEVEX.LottoBonus.Settings;
using BRITEVEX.LottoBonus.View;
using BRITEVEX.PetBook.API.Contracts;
using BRITEVEX.Promotions.Contracts;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Payments.API.Contracts.Benefits;
using BRITEVEX.Payments.API.Contracts.View;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Payments.API.Model.Result;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Shared.Gifts.View;
using BRITEVEX.Shared.Payments.View;
using BRITEVEX.TextResources;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.TimeBonuses.API.Model;
using BRITEVEX.TimeBonuses.API.Model.GetInfo;
using BRITEVEX.TimeBonuses.API.Model.LottoBonus;
using BRITEVEX.TimeBonuses.API.Model.LottoBonus.Settings;
using BRITEVEX.TimeBonuses.API.Model.LottoBonus.Shuffle;
using BRITEVEX.TimeBonuses.API.Model.SpecialBonus.Settings;
using BRITEVEX.TimeBonuses.API.Service;
using BRITEVEX.Trs.API.Contracts.Service;
using BRITEVEX.Trs.API.Settings;
using BRITEVEX.UserBonuses.API;
using BRITEVEX.UserBonuses.API.Extension;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using XLog;

namespace BRITEVEX.LottoBonus.Controller
{
    public class LottoBonusPremiumController : LottoBonusControllerBase<LottoBonusPremiumScreen>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("LottoBonusPremiumController");
        /// <summary>
        /// Passed as AutoCloseTimeInMilliseconds, so the before-premium in-app messages close by
        /// themselves after 20 * 1000 = 20000 ms.
        /// </summary>
        private const int AutoCloseTime = 20 * 1000;

        /// <summary>
        /// Dialog names sent to the extra-benefits analytics: one for the main purchase screen and
        /// one for the confirmation popup shown when the user tries to close it.
        /// </summary>
        private const string LottoPremiumDialogName = "lotto premium";
        private const string LottoPremiumAreYouSureDialogName = "lotto premium are you sure";


        private readonly IPaymentPopups _paymentPopups;
        private readonly IOverlayFactoryWithText _overlayFactory;
        private readonly IEventBusService _eventBusService;
        private readonly IBonusPurchaseRecoverService _bonusPurchaseRecoverService;
        private readonly IExtraBenefitsFlow _extraBenefitsFlow;
        private readonly IBalanceProvider _balanceProvider;


        private LottoBonusShuffleModel _lottoBonusShuffleModel;
        private LottoBonusSettingsModel _lottoBonusSettingsModel;
        private SpecialBonusSettingsModel _specialBonusSettingsModel;
        private FadeNode _fadeNode;
        /// <summary>
        /// True only after Resume has finished setting up a non-restore screen, and set back to
        /// false on purchase success; while false, the close button does nothing.
        /// </summary>
        private bool _canCancel;
        /// <summary>
        /// Set once a purchase succeeds, so a later recovery callback does not run the success path
        /// a second time.
        /// </summary>
        private bool _isBought;
        private readonly BlackOverlayFactory _blackOverlayFactory;

        private readonly ILoyaltyService _loyaltyService;
        /// <summary>
        /// Cancelled by a buy click, by OnBonusRecovered and by OnStop; BuyWithRealMoney reads its
        /// token before buying so it can tell a purchase stopped by recovery from one the user
        /// cancelled.
        /// </summary>
        private readonly RepeatableCancellationTokenSource _cancelPaymentCts = new RepeatableCancellationTokenSource();
        private IDisposable _inappClosedSubscriptionToken;

        /// <summary>
        /// Resolved whenever no purchase is running, so OnBonusRecovered can await it and wait only
        /// while a purchase is under way; BuyWithRealMoney swaps in a new unresolved source for
        /// each purchase.
        /// </summary>
        private TaskCompletionSource _isPurchaseInProgressTcs = new TaskCompletionSource();

        /// <summary>
        /// Free-ball models handed to Screen.Init on the purchase path; the caller sets them before
        /// the controller starts.
        /// </summary>
        public LottoBonusBallModel[] LottoBonusFreeBallModels;

        /// <summary>
        /// Multiplied by CalculateMaxMultiplier to get the largest possible win shown in the
        /// confirmation popup.
        /// </summary>
        public double SpecialBonusValue;

        /// <summary>
        /// Read from OnStart onward; when true, the purchase has already happened, so the screen
        /// opens in restore mode with no payment page, no fade node and no close confirmation.
        /// </summary>
        public bool IsRestore;

        public LottoBonusPremiumController(
            IUIFactory uiFactory,
            ICommandFactory commandFactory,
            IPaymentPopups paymentPopups,
            IExecutionStrategies executionStrategies,
            ITrsService trsService,
            ILoyaltyService loyaltyService,
            Game game,
            SlotomaniaAnalytics slotomaniaAnalytics,
            IBalanceUpdater balanceUpdater,
            IAllowNotificationsTrigger allowNotificationsTrigger,
            LottoBonusSettings lottoBonusSettings,
            IDynamicConfig dynamicConfig,
            IOverlayFactoryWithText overlayFactoryWithText,
            IRemoteAssetsHandler assetsHandler,
            IExtraBenefitsFlow extraBenefitsFlow,
            LoyaltySettings loyaltySettings,
            IEventBusService eventBusService,
            IBonusPurchaseRecoverService bonusPurchaseRecoverService,
            IApplicationStateHolder applicationStateHolder,
            IFeatureProvider featureProvider,
            BlackOverlayFactory blackOverlayFactory,
            IPromotionProvider promotionProvider,
            GameSession gameSession,
            ITimeBonusesService timeBonusesService,
            IUserBonusService userBonusService,
            IBalanceProvider balanceProvider
        ) : base(uiFactory, overlayFactoryWithText, commandFactory, executionStrategies, gameSession, game, slotomaniaAnalytics, balanceUpdater, allowNotificationsTrigger, trsService, loyaltyService, dynamicConfig, lottoBonusSettings, assetsHandler, loyaltySettings, eventBusService, applicationStateHolder, featureProvider, promotionProvider, timeBonusesService, userBonusService)
        {
            _paymentPopups = paymentPopups;
            _overlayFactory = overlayFactoryWithText;
            _eventBusService = eventBusService;
            _bonusPurchaseRecoverService = bonusPurchaseRecoverService;
            _blackOverlayFactory = blackOverlayFactory;
            _balanceProvider = balanceProvider;
            _loyaltyService = loyaltyService;
            _extraBenefitsFlow = extraBenefitsFlow;

            // Starts resolved, because no purchase is in progress when the controller is built.
            _isPurchaseInProgressTcs.SetResult();
        }

        protected override BonusTypeId BonusType => BonusTypeId.LottoBonusPremium;

        /// <summary>
        /// True when the winning ball ids include the ball with the highest multiplier; used only
        /// to pick between the SuperEgg and BigEggNest analytics dialog types.
        /// </summary>
        private bool IsSuperBall => _lottoBonusShuffleModel.WinBallIds.Contains(_lottoBonusSettingsModel.BallModels.MaxBy(x => x.Multiplier).BallId);

        /// <summary>
        /// Shared success path for a normal purchase and a recovered one. It removes the recovery
        /// handler, marks the bonus bought and disables cancelling before it refreshes loyalty
        /// behind an overlay. If the controller has stopped or the settings are the Empty sentinel,
        /// the bonus completes with Nothing; otherwise the screen is prepared for the shuffle.
        /// </summary>
        public async Task OnPurchaseSuccess()
        {
            Log.Info(LogCategory.Feature | LogCategory.Payments, "Purchase completed");
            _bonusPurchaseRecoverService.RemoveBonusHandler(BonusType);
            _isBought = true;
            TrackImpressionSuccessEvent(GameFeatureDialogTypes.BuyFunEggNest);
            _canCancel = false;
           
            using (OverlayFactory.Show(ViewContext))
                await _loyaltyService.Update(false);

            if ((!IsControllerAlive) || ReferenceEquals(_lottoBonusSettingsModel, LottoBonusSettingsModel.Empty))
            {
                TrackImpressionFailedEvent();
                Complete(LottoBonusResult.Nothing);

                return;
            }

            Screen.PrepareShuffle();
        }

        /// <summary>
        /// Asks for in-app messages tied to the BeforeLottoBonusPremium trigger and shows them over
        /// this controller's view context with a black overlay and a fully faded snapshot behind
        /// them. The returned bool tells OnStart whether anything was shown.
        /// </summary>
        private Task<bool> RequestBeforePremiumLottoBonusInApps()
        {
            var snapshotBackShowingBehavior = ShowingBehaviors<AbstractNode>
                .SnapshotBackShowingBehavior()
                .ConfigureFade(f => f.FadeCoefficient = 1f);

            return CommandFactory.Get<IPullUserMessagesForSpecifiedTriggerCommand>().
                Execute(
                    InAppEventType.BeforeLottoBonusPremium,
                    settings: new InAppModelSettings
                    {
                        AutoCloseTimeInMilliseconds = AutoCloseTime,
                        CustomViewContext = ViewContext,
                        CustomShowingBehavior = snapshotBackShowingBehavior,
                        CustomOverlayFactory = _blackOverlayFactory
                    }
                );
        }

        /// <summary>
        /// The InAppsShown subscription is made before the in-app request. If messages are shown,
        /// their closing calls Resume; if none are shown, Resume is called directly. The fade node
        /// covers the canvas until Resume removes it.
        /// </summary>
        protected override async void OnStart()
        {
            _eventBusService.Publish("Payments.Popup", "PaymentPopupOpened", PaymentPageType.LottoBonus);
            if (!IsRestore)
            {
                TrackUserBuyEvent(TransactionSourceType.LottoBonusPremiumBuy);
                _fadeNode = new FadeNode(Game);
                Canvas.AddChild(_fadeNode);
            }

            _inappClosedSubscriptionToken = _eventBusService.SubscribeSimple("InApps", "InAppsShown",
                 OnInappClosed);

            var isShow = await RequestBeforePremiumLottoBonusInApps();

            if (!isShow)
                Resume();
        }

        /// <summary>
        /// Event-bus callback that continues setup once the before-premium in-app messages have
        /// closed.
        /// </summary>
        private void OnInappClosed()
        {
            Resume();
        }

        /// <summary>
        /// Finishes setup once in-app messages are out of the way. It drops the in-app subscription
        /// first, so a later InAppsShown event cannot start a second Resume.
        /// </summary>
        private async Task Resume()
        {
            _inappClosedSubscriptionToken.DisposeIfNotNull();

            // If the controller stopped while the assets were loading, or they could not be
            // created, the bonus completes with Nothing before any settings are requested.
            bool isResourceCreated = await base.TryCreateResources("lottobonus_premium_facelift");

            if (!IsControllerAlive || !isResourceCreated)
            {
                Complete(LottoBonusResult.Nothing);
                return;
            }

            // The overlay stays up while the settings load and the screen is initialised, and is
            // removed before the screen is shown.
            using (OverlayFactory.Show(ViewContext))
            {
                _lottoBonusSettingsModel = await GetLottoBonusSettings();

                var specialBonusSettings = await TimeBonusesService.GetSettings(BonusTypeId.SpecialBonus);
                _specialBonusSettingsModel = specialBonusSettings as SpecialBonusSettingsModel;

                // The services signal failure with shared Empty instances, so reference equality
                // is the failure check; the "as" cast also yields null for another settings type,
                // which is not the Empty sentinel and passes this check.
                if ((!IsControllerAlive) ||
                    ReferenceEquals(_lottoBonusSettingsModel, LottoBonusSettingsModel.Empty) ||
                    ReferenceEquals(_specialBonusSettingsModel, SpecialBonusSettingsModel.Empty))
                {
                    TrackImpressionFailedEvent();
                    Complete(LottoBonusResult.Nothing);

                    return;
                }

                // The restore path refreshes loyalty and initialises the screen with no payment
                // page, because the purchase has already been made.
                if (IsRestore)
                {
                    await _loyaltyService.Update(false);
                    var lottoBonusInitData = GetInitLottoBonusData();

                    await Screen.InitRestore(_lottoBonusSettingsModel, lottoBonusInitData, StopToken);

                    TrackImpressionSuccessEvent(GameFeatureDialogTypes.BuyFunEggNest);
                }
                else
                    await SetupPaymentData();
            }

            // Setup awaited several calls, so the controller may have stopped; in that case
            // handlers are not attached to a screen that is going away.
            if (!IsControllerAlive)
                return;

            _canCancel = !IsRestore;

            // Registered only now, so a recovery can only reach a screen that is fully set up;
            // OnPurchaseSuccess and OnStop remove it again.
            _bonusPurchaseRecoverService.AddBonusHandler(BonusType, OnBonusRecovered);
            Screen.BuyButtonClicked += OnBuyButtonClicked;
            Screen.ShuffleButtonClicked += OnShuffleButtonClicked;
            Screen.CloseButtonClicked += OnCloseButtonClicked;
            Screen.WinResultViewCollectButtonClicked += OnWinResultViewCollectButtonClicked;
            // Balance animation on the screen moves the shown balance down by BonusValue over the
            // given duration.
            Screen.BalanceIndicationAnimator.RunUpdateBalance +=
                duration => BalanceUpdater.DecreaseDelta(BonusValue, duration);

            if (!IsRestore)
                Canvas.RemoveChild(_fadeNode);

            // The screen is shown fully faded and then faded in by LottoFadeAnimator, which takes
            // over from the fade node removed just before.
            ViewContext.Show(Screen, StopToken, ShowingBehaviors<AbstractNode>
                .EmptyShowingBehavior()
                .ConfigureFade(f => f.InitialFadeCoefficient = 1.0f));

            // LottoFadeAnimator scope
            using (var animator = new LottoFadeAnimator(Game, Screen, LottoFadeAnimator.Mode.FadeOut))
                await animator.Animate();
        }

        /// <summary>
        /// Undoes what Resume and SetupPaymentData attached and cancels any running payment token
        /// so BuyWithRealMoney can treat the purchase as stopped. It also publishes
        /// PaymentPopupClosed to pair with the PaymentPopupOpened sent in OnStart.
        /// </summary>
        protected override void OnStop()
        {
            if (_fadeNode != null)
            {
                Canvas.RemoveChild(_fadeNode, ComponentRemoveMode.Dispose);
                _fadeNode.Dispose();
            }

            if (Screen != null)
            {
                Screen.BuyButtonClicked -= OnBuyButtonClicked;
                Screen.ShuffleButtonClicked -= OnShuffleButtonClicked;
                Screen.CloseButtonClicked -= OnCloseButtonClicked;
                Screen.WinResultViewCollectButtonClicked -= OnWinResultViewCollectButtonClicked;
                Screen.LottoBonusShown -= ShowExtraBenefitsBox;
            }

            _bonusPurchaseRecoverService.RemoveBonusHandler(BonusType);
            _cancelPaymentCts.Cancel();
            _eventBusService.Publish("Payments.Popup", "PaymentPopupClosed", PaymentPageType.LottoBonus);
        }

        /// <summary>
        /// Releases the in-app subscription in case Resume never ran, and disposes the payment
        /// cancellation source.
        /// </summary>
        protected override void OnDispose()
        {
            _inappClosedSubscriptionToken.DisposeIfNotNull();
            _cancelPaymentCts.Dispose();
            base.OnDispose();
        }

        protected override Task ShowAlreadyCollectedPopup()
        {
            return this.CreateAndShowPopup(() => 
            UIFactory.CreateAndInitialize<AlreadyCollectedPopup>().AsLottoPremiumBonus());
        }

        /// <summary>
        /// Loads the payment page before showing the purchase screen. A stopped controller or a
        /// missing page ends the bonus with Nothing, and only a missing page is tracked as a
        /// monetization failure. On success the screen is initialised with the formatted price and
        /// whether SlotoBucks can be used.
        /// </summary>
        private async Task SetupPaymentData()
        {
            var paymentPageReceived = await _extraBenefitsFlow.GetPaymentPage(
                PaymentPageType.LottoBonus
            );

            if (StopToken.IsCancellationRequested)
            {
                Complete(LottoBonusResult.Nothing);
                return;
            }

            if (!paymentPageReceived)
            {
                TrackMonetizationFailedEvent(LottoPremiumDialogName);

                Complete(LottoBonusResult.Nothing);
                return;
            }
            _extraBenefitsFlow.TrackImpressionSuccess(LottoPremiumDialogName);
            // One-shot hook; ShowExtraBenefitsBox detaches itself on the first LottoBonusShown
            // event.
            Screen.LottoBonusShown += ShowExtraBenefitsBox;

            var lottoBonusInitData = GetInitLottoBonusData();

            await Screen.Init(lottoBonusInitData, _lottoBonusSettingsModel, LottoBonusFreeBallModels,
                _extraBenefitsFlow.FormattedCostWithCurrencySign, _extraBenefitsFlow.CanBePurchaseWithSlotoBucks, StopToken);
        }

        /// <summary>
        /// Builds the screen's init data from both settings models. The special bonus base value
        /// removes the club and PRAS multipliers from the win value: BonusWinValue 3000 with
        /// ClubMultiplier 0.5 and PrasMultiplier 0.5 gives 3000 / (1 + 0.5 + 0.5) = 1500.
        /// </summary>
        private LottoBonusInitData GetInitLottoBonusData()
        {
            var sbBaseValue = _specialBonusSettingsModel.BonusWinValue / (1 + _specialBonusSettingsModel.ClubMultiplier + _specialBonusSettingsModel.PrasMultiplier);

            return new LottoBonusInitData
            {
                SpecialBonusBaseValue = sbBaseValue,
                PrasMultiplier = _specialBonusSettingsModel.PrasMultiplier,
                SlotoClubMultiplier = _specialBonusSettingsModel.ClubMultiplier,
                TrsMultiplier = _lottoBonusSettingsModel.TrsMultiplier,
                UserLoyaltyStatus = UserLoyaltyStatus,
                IsStatusBoostActive = IsStatusBoostActive,
                IsInnerCircleIndicationActive = LottoBonusSettings.IsInnerCircleIndicationActive
            };
        }

        /// <summary>
        /// Unsubscribes before filling the container so the extra-benefits box is set up only once
        /// per screen.
        /// </summary>
        private void ShowExtraBenefitsBox()
        {
            Screen.LottoBonusShown -= ShowExtraBenefitsBox;

            _extraBenefitsFlow.SetupExtraBenefitsBox(
                Screen.ExtraBenefitsContainer, PaymentPageType.LottoBonus
            );
        }

        /// <summary>
        /// Close on the purchase screen asks for confirmation instead of closing at once. It shows
        /// the largest possible win (maximum multiplier times SpecialBonusValue) and the price.
        /// Confirming starts the same purchase as the buy button but with the close transaction
        /// source; declining closes the screen. If the lobby popup assets fail to load, the screen
        /// closes with no popup.
        /// </summary>
        private async void OnCloseButtonClicked()
        {
            if (!_canCancel)
                return;

            _extraBenefitsFlow.TrackUserActionCanceled(LottoPremiumDialogName);
            _extraBenefitsFlow.TrackImpressionSuccess(LottoPremiumAreYouSureDialogName);

            TrackUserBuyEvent(TransactionSourceType.LottoBonusPremiumBuyClose);

            // The same feature check chooses both the popup view type and the TRS wording of the
            // popup.
            var popupViewId = FeatureProvider.IsSegmentIdEnabled(GameFeature.LottoPremiumWithTrs)
                ? LobbyPopupViewType.Trs
                : LobbyPopupViewType.Regular;

            bool isLottoPremiumWithTrs = FeatureProvider.IsSegmentIdEnabled(GameFeature.LottoPremiumWithTrs);

            var maxMultiplier = CalculateMaxMultiplier();
            var multipliedBonusValue = maxMultiplier * SpecialBonusValue;

            if (
                await AssetsHandler.RequestAndWait("lobby_popups", StopToken) && 
                IsControllerAlive
            )
            {
                // Time bonus info provides the required number of days shown in the popup; an
                // Empty result ends the bonus with Nothing.
                var getInfo = await TimeBonusesService.GetInfo();
                if ((getInfo == TimeBonusesInfoModel.Empty) || (!IsControllerAlive))
                {
                    Log.Error(LogCategory.Feature | LogCategory.Api, "Failed to get time bonuses info");
                    Complete(LottoBonusResult.Nothing);
                    return;
                }
                
                var areYouSurePopup = (await TaskUtils.Run(() => UIFactory.Create<AreYouSurePopup>(true,
                        popupViewId)))
                    .With(multipliedBonusValue, _extraBenefitsFlow.FormattedCostWithCurrencySign, popupViewId)
                    .ForLottoPremium(_extraBenefitsFlow.FormattedCostWithCurrencySign, isLottoPremiumWithTrs, getInfo.LottoBonus.RequiredNumberOfDays);

                var result = await this.ShowPopup(areYouSurePopup, ViewContext);

                if (result.IsCompleted)
                    await BuyWithRealMoney(TransactionSourceType.LottoBonusPremiumBuyClose, LottoPremiumAreYouSureDialogName);
                else
                {
                    _extraBenefitsFlow.TrackUserActionCanceled(LottoPremiumAreYouSureDialogName);

                    CloseScreen();
                }
            }
            else
            {
                CloseScreen();
            }
        }

        /// <summary>
        /// Hides the screen and checks the allow-notifications trigger before completing, so that
        /// check runs while the controller is still alive.
        /// </summary>
        private async void CloseScreen()
        {
            Screen.Hide();
            await AllowNotificationsTrigger.CheckTrigger(this, AllowNotificationsSource.LottoBonusPremiumShuffle);
            Complete(LottoBonusResult.Nothing);
        }

        /// <summary>
        /// Cancels any earlier payment token before buying and stops screen animations so the
        /// screen is in its reset state during the purchase.
        /// </summary>
        private async void OnBuyButtonClicked()
        {
            _cancelPaymentCts.Cancel();

            Screen.FinishAnimations();
            Screen.Reset();
            await BuyWithRealMoney(TransactionSourceType.LottoBonusPremiumBuy, LottoPremiumDialogName);
        }

        /// <summary>
        /// Runs the SlotoBucks purchase behind an overlay with purchase-in-process text. A
        /// cancelled result on a cancelled token means recovery or OnStop stopped the purchase. The
        /// in-progress source is then resolved here so OnBonusRecovered can go on, and the result
        /// is not shown to the user. Otherwise, if the controller is alive, HandlePurchaseCompleted
        /// shows the outcome and resolves the source.
        /// </summary>
        private async Task BuyWithRealMoney(TransactionSourceType transactionSourceType, string dialogName)
        {
            var token = _cancelPaymentCts.Token;

            PaymentFlowResult result;
            using (_overlayFactory.WithPurchaseInProcessText(3000).Show(this.ViewContext))
            {
                _isPurchaseInProgressTcs = new TaskCompletionSource();
                result = await _extraBenefitsFlow.BuyWithSlotoBucks(
                   this, transactionSourceType, PaymentType.LottoBonusBalance, dialogName
                );
            }
            if (token.IsCancellationRequested && result.Status == PaymentFlowStatus.Cancelled)
            {
                _isPurchaseInProgressTcs.SetResult();
                Log.Info(LogCategory.Payments, "Payment cancelled by recovery");
            }
            else if (IsControllerAlive)
            {
                await HandlePurchaseCompleted(result);
            }
        }

        /// <summary>
        /// Maps each payment status to its popup or next step, then resolves the in-progress source
        /// if the controller is still alive. A ProcessingError with
        /// MONETIZATION_FEATURE_ALREADY_PURCHASED means the bonus was used on another device, so it
        /// ends with Nothing; other errors leave the screen open for another try. Statuses with no
        /// case here only resolve the source. OnPurchaseFailed is async void, so its popup is still
        /// running when the source is resolved.
        /// </summary>
        private async Task HandlePurchaseCompleted(PaymentFlowResult result)
        {
            Log.Info(
                LogCategory.Feature | LogCategory.Payments,
                $"PaymentFlow result status {result.Status} after buying lotto premium"
            );

            switch (result.Status)
            {
                case PaymentFlowStatus.PaymentsRestricted:
                    await _paymentPopups.ShowPaymentsRestrictedPopup(this);
                    break;

                case PaymentFlowStatus.PurchaseFailed:
                    await _paymentPopups.ShowPurchaseFailedPopup(this);
                    break;

                case PaymentFlowStatus.ProcessingError:
                    if (result.CreateTransactionResult.Error == "MONETIZATION_FEATURE_ALREADY_PURCHASED")
                    {
                        await ShowYouAlreadyBoughtPopup();

                        Complete(LottoBonusResult.Nothing);
                    }
                    else
                    {
                        await _paymentPopups.ShowPurchaseFailedPopup(this);
                    }
                    break;

                case PaymentFlowStatus.Success:
                    await OnPurchaseSuccess();
                    break;

                case PaymentFlowStatus.Failed:
                    OnPurchaseFailed(result.Payment);
                    break;
            }

            if (IsControllerAlive)
            {
                _isPurchaseInProgressTcs.SetResult();
            }
        }

        /// <summary>
        /// Called by the purchase-recovery service when this bonus is found already paid. On the
        /// normal path it cancels the current payment and waits for any running purchase to settle
        /// through the in-progress source. It runs the success path only if that purchase did not
        /// already succeed, and then waits for the controller's result. A restored controller
        /// ignores the callback.
        /// </summary>
        private async Task OnBonusRecovered()
        {
            Log.Info(LogCategory.Payments, "Premium Lotto Bonus recovered");
            if (!IsRestore)
            {
                _cancelPaymentCts.Cancel();
                await _isPurchaseInProgressTcs.Task;

                if (!_isBought && IsControllerAlive)
                {
                    await OnPurchaseSuccess();
                    if (IsControllerAlive)
                    {
                        await this.Result;
                    }
                }
            }
        }

        /// <summary>
        /// Closes the bonus only when the store reports the purchase as unavailable and
        /// verification did not end in an error; in every other failure the screen stays open so
        /// the user can try again.
        /// </summary>
        private async void OnPurchaseFailed(IPayment<PaymentExtra> payment)
        {
            Log.Warn(LogCategory.Feature | LogCategory.Payments, "Purchase failed");
            TrackImpressionFailedEvent();
            await _paymentPopups.ChooseAndShowPurchaseFailedPopup(this, payment);

            if (payment.Purchase != null && payment.Purchase.Status == PurchaseStatus.Unavailable &&
                payment.VerifyStatus != VerifyStatus.Error)
            {
                Complete(LottoBonusResult.Nothing);
            }
        }

        /// <summary>
        /// Asks the server for the draw behind an overlay and ends with Nothing on an Empty result.
        /// Then it hands the screen the winning ball models in settings order and starts the
        /// shuffle animation with each winning ball's index in the settings list, taken in
        /// WinBallIds order. The post-shuffle analytics are sent only if the controller survived
        /// the animation.
        /// </summary>
        private async void OnShuffleButtonClicked()
        {
            using (OverlayFactory.Show(ViewContext))
                _lottoBonusShuffleModel = await SpinBonus();

            if (IsControllerAlive == false || ReferenceEquals(_lottoBonusShuffleModel, LottoBonusShuffleModel.Empty))
            {
                Complete(LottoBonusResult.Nothing);

                return;
            }

            TrackDialogActionEvent(GameFeatureDialogTypes.BuyFunEggNest,
                GameFeatureDialogActionTypes.ClickEggsCollect);
            Screen.InitFinishBalls(_lottoBonusSettingsModel.BallModels.Where(x => _lottoBonusShuffleModel.WinBallIds.Contains(x.BallId)).ToArray(), StopToken);
            Screen.Shuffle();

            var winBallIndexes = new List<int>();
            foreach (var winBallId in _lottoBonusShuffleModel.WinBallIds)
            {
                var index = _lottoBonusSettingsModel.BallModels.IndexOf(x => x.BallId == winBallId);
                winBallIndexes.Add(index);
            }
            var lottoBonusWinResultData = GetWinResultData();

            Screen.AddEventFiltersToWinBalls(lottoBonusWinResultData, StopToken);
            
            await Shuffle(new LottoPremiumAnimatorConfiguration(Screen.SphereR), winBallIndexes);

            if(IsControllerAlive)
            {
                TrackImpressionSuccessEvent(IsSuperBall ? GameFeatureDialogTypes.SuperEgg : GameFeatureDialogTypes.BigEggNest);
                TrackSimpleEvent("LOTTO_BONUS_WELCOME_SCREEN");
            }
                
        }

        /// <summary>
        /// Collects what the win result view shows: the server's total win value, the TRS
        /// multiplier, the loyalty status and the winning ball models in settings order.
        /// </summary>
        private LottoBonusWinResultData GetWinResultData()
        {
            return new LottoBonusWinResultData
            {
                MultipliedBonusValue = _lottoBonusShuffleModel.TotalBonusWinValue,
                TrsMultiplier = _lottoBonusSettingsModel.TrsMultiplier,
                UserLoyaltyStatus = UserLoyaltyStatus,
                WinBalls = _lottoBonusSettingsModel.BallModels.Where(x => _lottoBonusShuffleModel.WinBallIds.Contains(x.BallId)).ToArray()
            };
        }

        private void OnWinResultViewCollectButtonClicked()
        {
            TrackDialogActionEvent(IsSuperBall ? GameFeatureDialogTypes.SuperEgg : GameFeatureDialogTypes.BigEggNest,
                GameFeatureDialogActionTypes.ClickEggsCollect);

            Finish();
        }

        /// <summary>
        /// Takes BonusId from the draw before collecting, so the bonus being collected is the one
        /// the shuffle returned. On success the coin animation runs toward the current real balance
        /// plus the reward, and the notification trigger is checked. On failure only an error is
        /// logged. Either way the screen closes and the controller completes with Nothing.
        /// </summary>
        private async void Finish()
        {
            BonusId = _lottoBonusShuffleModel.BonusId;
            var userBonusResponse = await CollectBonus();
            if(userBonusResponse != null)
            {
                Log.Info(LogCategory.Feature | LogCategory.Api, $"Bonus collected");

                BonusValue = userBonusResponse.GetCoinRewardAmount();

                await StartCoinsAnimation(BonusValue, _balanceProvider.Balance.RealBalance + userBonusResponse.GetCoinRewardAmount());
                await AllowNotificationsTrigger.CheckTrigger(this, AllowNotificationsSource.LottoBonusPremiumShuffle);
            }
            else
            {
                Log.Error(LogCategory.Feature | LogCategory.Api, $"Failed to collect Bonus");
            }
          
            Screen.DoClose();
            Complete(LottoBonusResult.Nothing);
        }

        /// <summary>
        /// Sorts the ball multipliers in ascending order and adds up the WinBallsCount largest,
        /// each scaled by (1 + TrsMultiplier). Example: multipliers 1, 2, 5, 10, WinBallsCount 2
        /// and TrsMultiplier 0.5 give (5 + 2.5) + (10 + 5) = 22.5. A WinBallsCount of 0 gives 0.
        /// </summary>
        private double CalculateMaxMultiplier()
        {
            var multipliers = _lottoBonusSettingsModel.BallModels.Select(x => x.Multiplier).ToArray();
            Array.Sort(multipliers);

            var multiplier = 0.0;
            for (int i = multipliers.Length - _lottoBonusSettingsModel.WinBallsCount; i < multipliers.Length; i++)
                multiplier += multipliers[i] + multipliers[i] * _lottoBonusSettingsModel.TrsMultiplier;

            return multiplier;
        }

        /// <summary>
        /// Oops popup shown behind the overlay when the server says the premium bonus was already
        /// bought on another device.
        /// </summary>
        private Task ShowYouAlreadyBoughtPopup()
        {
            return this.CreateAndShowPopup(OverlayFactory, 
                () => UIFactory.CreateAndInitialize<PaymentResultPopup>().AsMediumOops(AppResources.Popups_title_SpaceOopsDots, AppResources.Popups_line_YouHaveAlreadyPlayedBounusOnAnotherDevice, AppResources.Popups_btnName_Ok)
                );
        }
    }
}
