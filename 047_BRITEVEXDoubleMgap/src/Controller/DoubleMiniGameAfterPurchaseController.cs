/*
 * Runs a mini game that is offered after a coin purchase: a spin is bought, played, and its win
 * collected in a popup. It listens on the event bus for payment pages, purchase starts and
 * successful coin purchases, and it preloads the "double_mini_game_after_purchase" assets when a
 * page offers one of the mini game spin SKUs. When the service raises PurchaseAvailable or
 * PlayAvailable, it locks the view context, builds the view and presenters, and shows the popup.
 * Buying goes through the buy handler, and spins go through the service. Every path ends in
 * Complete, which reads the win, resets the service, disposes the presenters, shows the purchase
 * result popup and releases the locked context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Core;
using EventBus;
using InAppPurchases;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Threading;
using Nito.AsyncEx;
using PaymentPageTemplate.API.Model;
using PaymentPageTemplate.API.Model.Benefits;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.Model;
using SF.Common.UI;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming;
using Events = BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Bonuses.API.Contracts;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.GameState;
using BRITEVEX.Contracts.SocialNetwork;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.DoubleMgap.Configs;
using BRITEVEX.DoubleMgap.Model;
using BRITEVEX.DoubleMgap.Model.ViewModel;
using BRITEVEX.DoubleMgap.Presenters;
using BRITEVEX.DoubleMgap.Service;
using BRITEVEX.DoubleMgap.Storage;
using BRITEVEX.DoubleMgap.View;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.Payments.API.Analytics;
using BRITEVEX.Payments.API.Contracts.Benefits;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Payments.API.Model.Result;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Promotions.Model;
using BRITEVEX.RegistrationReminders.API.Model;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Shared.PerksPlus.Controller;
using BRITEVEX.Shared.PerksPlus.View;
using BRITEVEX.SlotoStore.Core.Model.PaymentPage;
using BRITEVEX.Sharing.API;
using BRITEVEX.Sharing.API.Command;
using BRITEVEX.GameSharing.API.Model;
using BRITEVEX.Machines.Contracts.Operations;
using BRITEVEX.StaticAssetsLoadingSettings;

namespace BRITEVEX.DoubleMgap.Controller
{
    /// <summary>
    /// Controller for the after-purchase mini game popup. OnStart wires its event sources and
    /// OnStop removes them again.
    /// </summary>
    public class DoubleMiniGameAfterPurchaseController
        : UIControllerBase
    {
        /// <summary>
        /// Copied from the service only in OnPurchaseAvailable and used only as text in analytics
        /// events. On the restore path through OnPlayAvailable it stays 0, so events carry "0".
        /// </summary>
        private double _sourceTransactionTicket;
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("DoubleMiniGameAfterPurchaseController");

        private readonly IDoubleMiniGameAfterPurchaseService _mgapService;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IEventBusService _eventBusService;
        private readonly IControllerFactory _controllerFactory;
        private readonly IExtraBenefitsFlow _extraBenefitsFlow;
        private readonly IApplicationStateHolder _applicationStateHolder;
        private readonly IBonusPurchaseRecoverService _bonusPurchaseRecoverService;
        private readonly ISocialNetworkProfileProvider _socialNetworkProfileProvider;
        private readonly GenericCommandProxy _commandProxy;
        private readonly ISharingAvailabilityProvider _sharingAvailabilityProvider;
        private readonly IGamerSettings _gamerSettings;
        private readonly IPresenterFactory _presenterFactory;
        private readonly IInnerCircleAvailableSettings _innerCircleAvailableSettings;
        private readonly IDoubleMiniGameAfterPurchaseViewConfigProvider _configProvider;
        private readonly DoubleMiniGameAfterPurchaseStorage _storage;
        private readonly Game _game;
        private readonly IBalance _balance;
        private readonly IBalanceProvider _balanceProvider;
        private readonly SlotomaniaAnalytics _analytics;
        private DoubleMiniGameAfterPurchasePresenter _presenter;
        private IPerksPlusView _perksPlusView;
        private IDoubleMiniGameAfterPurchaseMultipliersPresenter _multipliersPresenter;
        private readonly DoubleMiniGameAfterPurchaseBuyHandler _buyHandler;
        /// <summary>
        /// Set by PreparePopup. The popup, the error popup and the reward controller all show in
        /// this context, and the end of Complete disposes it.
        /// </summary>
        private IViewContext _lockedContext;
        private long _sourcePageAttributeId;
        /// <summary>
        /// Set only when a payment flow finishes. While it is false, BuySpinHandler resubscribes to
        /// Buy and OnBonusRecovered may unhook it.
        /// </summary>
        private bool _isBought;
        /// <summary>
        /// Created when a purchase starts and completed by the matching successful-purchase event.
        /// Complete awaits it and then nulls it; when it is null, Complete shows no fallback
        /// purchase popup.
        /// </summary>
        private TaskCompletionSource<BuyCoinsResult> _transactionTcs;
        private bool _subscribed;
        /// <summary>
        /// BuySpinHandler takes its token at the start of each buy. OnBonusRecovered and OnStop
        /// cancel it, and that cancellation is how BuyResultHandler recognises an aborted buy as a
        /// recovery cancel.
        /// </summary>
        private readonly RepeatableCancellationTokenSource _cancelPaymentCts = new RepeatableCancellationTokenSource();
        private DoubleMiniGameAfterPurchaseViewModel _lastDgapViewModel;
        /// <summary>
        /// BuyCoinsResult.Empty marks that no successful purchase has been seen since the last
        /// Complete, which resets the field to it.
        /// </summary>
        private BuyCoinsResult _lastSuccessfulPurchaseResult = BuyCoinsResult.Empty;
        /// <summary>
        /// Starts empty so that OnStop has an array to dispose even before OnStart fills it.
        /// </summary>
        private IDisposable[] _subscribeTokens = new IDisposable[ 0 ];
        /// <summary>
        /// Completed in the constructor, so OnBonusRecovered continues at once when no buy is
        /// running. BuySpinHandler replaces it with a pending one.
        /// </summary>
        private TaskCompletionSource _isPurchaseInProgressTcs = new TaskCompletionSource();
        /// <summary>
        /// Null before the first spin and after Complete. Whether it is null chooses the reel
        /// argument, 2 or 1, in PresenterOnSpinClicked.
        /// </summary>
        private DoubleSpinViewModel _lastDoubleSpinModel;
        /// <summary>
        /// Loaded in PreparePopup. OnReelsStoped ends the flow when it is still null.
        /// </summary>
        private IDoubleMiniGameAfterPurchaseViewConfig _config;

        public DoubleMiniGameAfterPurchaseController(
            IDoubleMiniGameAfterPurchaseService mgapService,
            IRemoteAssetsHandler assetsHandler,
            IUIFactory uiFactory,
            IOverlayFactoryWithText overlayFactory,
            SlotomaniaAnalytics analytics,
            DoubleMiniGameAfterPurchaseBuyHandler buyHandler,
            IBalanceProvider balanceProvider,
            IEventBusService eventBusService,
            IControllerFactory controllerFactory,
            IExtraBenefitsFlow extraBenefitsFlow,
            IApplicationStateHolder applicationStateHolder,
            IBonusPurchaseRecoverService bonusPurchaseRecoverService,
            ISocialNetworkProfileProvider socialNetworkProfileProvider,
            GenericCommandProxy commandProxy,
            ISharingAvailabilityProvider sharingAvailabilityProvider,
            IGamerSettings gamerSettings,
            IPresenterFactory presenterFactory,
            IInnerCircleAvailableSettings innerCircleAvailableSettings,
            IDoubleMiniGameAfterPurchaseViewConfigProvider configProvider,
            DoubleMiniGameAfterPurchaseStorage storage,
            Game game,
            IBalance balance )
            : base( uiFactory, overlayFactory )
        {
            _analytics = analytics;
            _mgapService = mgapService;
            _assetsHandler = assetsHandler;
            _buyHandler = buyHandler;
            _balanceProvider = balanceProvider;
            _eventBusService = eventBusService;
            _controllerFactory = controllerFactory;
            _extraBenefitsFlow = extraBenefitsFlow;
            _applicationStateHolder = applicationStateHolder;
            _bonusPurchaseRecoverService = bonusPurchaseRecoverService;
            _socialNetworkProfileProvider = socialNetworkProfileProvider;
            _commandProxy = commandProxy;
            _sharingAvailabilityProvider = sharingAvailabilityProvider;
            _gamerSettings = gamerSettings;
            _presenterFactory = presenterFactory;
            _innerCircleAvailableSettings = innerCircleAvailableSettings;
            _configProvider = configProvider;
            _storage = storage;
            _game = game;
            _balance = balance;

            // A completed task means no purchase is in progress.
            _isPurchaseInProgressTcs.SetResult();
        }

        protected override void OnInitialize()
        {
            // Lets the recovery service call back when a DoubleSpin bonus is recovered.
            // BuyResultHandler removes the handler after a finished payment, and OnStop removes it
            // as well.
            _bonusPurchaseRecoverService.AddBonusHandler( BonusTypeId.DoubleSpin, OnBonusRecovered );
        }

        /// <summary>
        /// Locks the context, loads the multipliers and the config, then builds the view and
        /// presenters and wires their events. After each await it checks the controller is still
        /// alive; on failure it calls Complete and returns false.
        /// </summary>
        private async Task<bool> PreparePopup()
        {
            // _lockedContext is stored before the first alive check so that Complete can dispose
            // it on the early exits.
            var lockedContext = await ViewContext.Lock();
            _lockedContext = lockedContext;
            // Complete and OnStop publish the matching PaymentPopupClosed event.
            _eventBusService.Publish( "Payments.Popup", "PaymentPopupOpened", PaymentPageType.EstimatedCurationStageEnding );
            _buyHandler.SetViewContext( _lockedContext );
            if ( !IsControllerAlive )
            {
                Complete();
                return false;
            }

            var multipliers = await _mgapService.GetMultipliers();
            // An Empty result means the multipliers could not be loaded, and the popup is not
            // built without them.
            if ( !IsControllerAlive || multipliers == DoubleGetMultipliersResult.Empty )
            {
                Complete();
                return false;
            }

            _config = _configProvider.GetConfig();
            if ( !IsControllerAlive )
            {
                Complete();
                return false;
            }

            // The one view object serves three roles: the multipliers presenter, the perks-plus
            // view and the main presenter.
            var view = UIFactory.CreateAndInitialize<DoubleDoubleDoubleMiniGameAfterPurchaseView>();
            _multipliersPresenter = _presenterFactory.Create<DoubleMiniGameAfterPurchaseJackpotMultipliersPresenter, IDoubleMiniGameAfterPurchaseView>( view );
            _perksPlusView = view;
            _presenter = _presenterFactory.Create<DoubleMiniGameAfterPurchasePresenter, IDoubleMiniGameAfterPurchaseView>( view )
                                          .WithShareValueHolder( _gamerSettings.ShareCheckboxStateChecked )
                                          .WithConfig( _config );

            // Kept in storage because OnReelsStoped passes them to the win multiplier animation
            // after the last spin.
            _storage.Multipliers = multipliers.multipliers;
            _multipliersPresenter.SetMultipliers( multipliers.multipliers, _config );
            _presenter.View.PlaySoundDefault();
            // DisposePresenters removes these handlers again.
            _presenter.SpinClicked += PresenterOnSpinClicked;
            _presenter.CollectClicked += PresenterOnCollectClicked;
            _presenter.CloseClicked += PresenterOnCloseClicked;
            _presenter.MgapShown += OnMgapShown;

            if ( _sharingAvailabilityProvider.IsSharingAvailable )
            {
                _presenter.ActivateSharing();
            }

            return true;
        }

        /// <summary>
        /// Raised once the view is on screen. It fills the presenter's extra benefits container for
        /// this page type and switches the multipliers display when inner circle is available.
        /// </summary>
        private void OnMgapShown()
        {
            _extraBenefitsFlow.SetupExtraBenefitsBox( _presenter.ExtraBenefitsBoxContainer, PaymentPageType.EstimatedCurationStageEnding );

            if ( _innerCircleAvailableSettings.IsAvailable )
            {
                _multipliersPresenter.SetInnerCircleMultipliersState();
            }
        }

        /// <summary>
        /// Cancels the service's game and then ends the flow through Complete.
        /// </summary>
        private void PresenterOnCloseClicked()
        {
            _mgapService.Cancel();
            Complete();
        }

        /// <summary>
        /// When sharing is requested and a win exists, it builds a share model from the win
        /// multiplier, final amount, coupon token and first name. It then waits for the share
        /// command under an overlay, plays the finish animation and completes.
        /// </summary>
        private async void PresenterOnCollectClicked( bool share )
        {
            var winData = _mgapService.DoubleWinData;
            if ( share && winData != null )
            {
                var sharing = new BRITEVEX.DoubleMgap.Model.DoubleMiniGameAfterPurchaseSharing(
                    winData.WinMultiplier,
                    winData.FinalWinAmount,
                    winData.SharedCouponEvidenceToken,
                    _socialNetworkProfileProvider.FirstName
                );
                // The share command starts before the thread switch and the overlay. It gets a
                // child view context and StopToken, so stopping the controller can end it.
                var shareTask = _commandProxy.Execute( "BRITEVEX.Sharing", "ShareGiftCoupon", new ShareGiftCouponParams( sharing, ViewContext.CreateChild(), StopToken, RegistrationReminderTriggers.DoubleMiniGameAfterPurchase ) );
                await _game.GameThreadEnvironment.To( false );
                using ( OverlayFactory.Show( ViewContext ) )
                {
                    await shareTask;
                    if ( !IsControllerAlive )
                    {
                        // The controller stopped while sharing, so it returns without playing the
                        // finish animation or calling Complete.
                        return;
                    }
                }
            }

            // Without win data the finish animation is skipped and the flow completes straight
            // away.
            if ( winData != null )
            {
                await _presenter.Finish( winData.OrigTransactionAmount, winData.WinMultiplier, winData.FinalWinAmount );
            }

            Complete();
        }

        /// <summary>
        /// Called without awaiting. Show returns when the view closes or StopToken fires, so the
        /// "shown" event is logged after that, followed by completed or canceled depending on
        /// result.IsCompleted.
        /// </summary>
        private async void ShowPopup()
        {
            _analytics.LogEvent( Events.ES.MgapWillShowEvent( _sourceTransactionTicket.ToString() ) );
            var result = await _lockedContext.Show( _presenter.View, StopToken, SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.EmptyShowingBehavior() );
            _analytics.LogEvent( Events.ES.MgapShownEvent( _sourceTransactionTicket.ToString() ) );
            _analytics.LogEvent( result.IsCompleted ? Events.ES.MgapCompletedEvent( _sourceTransactionTicket.ToString() ) : Events.ES.MgapCanceledEvent( _sourceTransactionTicket.ToString() ) );
        }

        /// <summary>
        /// Subscribes to the buy handler, the service and five event bus topics. The bus tokens are
        /// kept so that OnStop can dispose them together.
        /// </summary>
        protected override void OnStart()
        {
            _buyHandler.PurchaseFailed += OnPurchaseFailed;
            _buyHandler.SetParentController( this );

            _mgapService.PurchaseAvailable += OnPurchaseAvailable;
            _mgapService.PlayAvailable += OnPlayAvailable;

            var successfulBuyCoinsToken = _eventBusService.Subscribe<BuyCoinsResult>(
                "Payments",
                "SuccessfulCoinsPurchase",
                OnSuccessfulPurchaseEvent,
                result => result.AdditionalInfo.mgapAvailable );

            var paymentPageToken = _eventBusService.Subscribe<PaymentPageTemplateModel>(
                "PaymentPageTopic",
                "PaymentPageOpened",
                OnPaymentPageOpened );

            var slotoStorePageToken = _eventBusService.Subscribe<SlotoStorePaymentPagesModel>(
                "SlotoStoreEventBus.Topic",
                "SlotoStoreEventBus.OpenedEvent",
                OnSlotoStoreOpened );

            var paymentPageStartedToken = _eventBusService.Subscribe<PaymentPageTemplateCardModel>(
                "Payments",
                "PaymentPagePurchaseStarted",
                OnPaymentPagePurchaseStarted );

            var slotoStoreStartedToken = _eventBusService.Subscribe<SkuId[]>(
                "Payments",
                "SlotoStorePurchaseStarted",
                OnSlotoStorePurchaseStarted );

            _subscribeTokens = new IDisposable[]
                {
                    successfulBuyCoinsToken,
                    paymentPageStartedToken, paymentPageToken,
                    slotoStorePageToken, slotoStoreStartedToken,
                };

            // Called after every handler above is attached.
            _mgapService.SubscribeForMessages();
        }

        /// <summary>
        /// Searches every card of every card holder for a benefit with either mini game spin SKU.
        /// On a match it requests the same asset key that OnPurchaseAvailable and OnPlayAvailable
        /// wait on.
        /// </summary>
        private void OnPaymentPageOpened( PaymentPageTemplateModel paymentPageModel )
        {
            var containsMgapBenefit = paymentPageModel.CardHolders.Any( cardHolder => cardHolder.Cards.Any( card => card.Benefits.Any( benefit => benefit.SkuId == SkuId.mg_spin || benefit.SkuId == SkuId.mg_spin_loonie ) ) );
            if ( containsMgapBenefit )
            {
                _assetsHandler.RequestResources( "double_mini_game_after_purchase" );
            }
        }

        /// <summary>
        /// The store model holds SKU ids as strings, so both mini game SKUs are compared through
        /// ToStringSku.
        /// </summary>
        private void OnSlotoStoreOpened( SlotoStorePaymentPagesModel model )
        {
            var containsMgapBenefit = model.PaymentPages
                                           .Any( pp => pp.Options.Any( option => option.Bundle.Any( sku => sku.CurrentSkuState.SkuId == SkuId.mg_spin.ToStringSku() ||
                                                                                                           sku.CurrentSkuState.SkuId == SkuId.mg_spin_loonie.ToStringSku() ) ) );

            if ( containsMgapBenefit )
            {
                _assetsHandler.RequestResources( "double_mini_game_after_purchase" );
            }
        }

        private void OnPaymentPagePurchaseStarted( PaymentPageTemplateCardModel cardModel )
        {
            OnPurchaseStartedInternal();
        }

        private void OnSlotoStorePurchaseStarted( SkuId[] skuIds )
        {
            OnPurchaseStartedInternal();
        }

        /// <summary>
        /// Each purchase start replaces the source, and a previous source that has not completed is
        /// dropped.
        /// </summary>
        private void OnPurchaseStartedInternal()
        {
            _transactionTcs = new TaskCompletionSource<BuyCoinsResult>();
        }

        /// <summary>
        /// TrySetResult means a second successful event for the same source does not throw.
        /// </summary>
        private void OnSuccessfulPurchaseEvent( BuyCoinsResult buyCoinsResult )
        {
            _lastSuccessfulPurchaseResult = buyCoinsResult;
            _transactionTcs.TrySetResult( buyCoinsResult );
        }

        /// <summary>
        /// A failed purchase ends the whole flow.
        /// </summary>
        private void OnPurchaseFailed()
        {
            Complete();
        }

        /// <summary>
        /// Switches the popup into spin mode. With no presenter yet, the restore path loads the
        /// assets, builds the popup, checks the game state and shows it. With a presenter already
        /// built after a buy, it only rechecks the state under an overlay.
        /// </summary>
        private async void OnPlayAvailable()
        {
            var shown = false;
            if ( _presenter == null )
            {
                _analytics.LogEvent( Events.ES.MgapRestoreEvent( string.Empty ) );

                if ( !await _assetsHandler.RequestAndWait( "double_mini_game_after_purchase", StopToken ) || !IsControllerAlive )
                {
                    Complete();
                    return;
                }

                if ( !await PreparePopup() )
                {
                    Complete();
                    return;
                }

                // GetState returning false means there is no game to play, so the flow ends.
                shown = await _mgapService.GetState();
                if ( !shown || !IsControllerAlive )
                {
                    Complete();
                    return;
                }

                ShowPopup();
            }

            // Still false here only when the presenter already existed on entry.
            if ( !shown )
            {
                using ( OverlayFactory.Show( ViewContext ) )
                {
                    shown = await _mgapService.GetState();
                    if ( !shown || !IsControllerAlive )
                    {
                        Complete();
                        return;
                    }
                }
            }

            // From here the spin is paid for, so the popup can no longer be cancelled.
            _presenter.CanCancel = false;
            _presenter.SetupSpin( _mgapService.PreviousMultipliers, _extraBenefitsFlow.CanBePurchaseWithSlotoBucks );
            _presenter.SetReward( _mgapService.LastPurchaseAmount );
            _perksPlusView.HidePerksPlusIndication();
        }

        /// <summary>
        /// Loads the multipliers, builds the popup, logs the buy action and requests the payment
        /// page. It then shows the popup in Buy state and starts the perks-plus child controller.
        /// </summary>
        private async void ShowPurchase()
        {
            var multipliers = await _mgapService.GetMultipliers();
            if ( !IsControllerAlive )
            {
                return;
            }

            var prepared = await PreparePopup();
            // A stopped controller returns here without calling Complete.
            if ( !IsControllerAlive )
            {
                return;
            }

            if ( !prepared )
            {
                Complete();
                return;
            }

            _analytics.LogEvent( _analytics.CreateEventBuilder( BuyActionEvents.UserBuyActionEvent( TransactionSourceType.DoubleMiniGameAfterPurchase, _applicationStateHolder.ApplicationState, "BUSINESS_MONITORING" ) )
                                           .ApplyFunnel( "transaction" )
                                           .Build() );

            var paymentPageRequested = await RequestPaymentPage();

            if ( !IsControllerAlive )
            {
                return;
            }

            // The flow ends only when the payment page request failed while multipliers were
            // loaded.
            if ( !paymentPageRequested && multipliers != DoubleGetMultipliersResult.Empty )
            {
                _analytics.LogEvent( Events.ES.MgapImpressionFailEvent( _sourceTransactionTicket.ToString(), string.Empty ) );
                Complete();
                return;
            }

            // The purchase view advertises the largest multiplier. For example, multipliers {2, 3,
            // 5} show 5.
            _presenter.SetupPurchase( _extraBenefitsFlow.FormattedCostWithCurrencySign, multipliers.multipliers.Max(), _extraBenefitsFlow.CanBePurchaseWithSlotoBucks );
            _presenter.BuyClicked += BuySpinHandler;
            _presenter.ButtonState = ButtonStates.Buy;

            // ShowPopup runs on its own, so the perks-plus controller is created while the popup
            // is still showing.
            ShowPopup();
            InitPerkPlusInAppController();
        }

        /// <summary>
        /// It unhooks itself first so that further Buy clicks do nothing while a purchase runs. It
        /// then marks a purchase as in progress, awaits the buy handler and hooks itself back on
        /// when nothing was bought, so the user can retry.
        /// </summary>
        private async void BuySpinHandler()
        {
            if ( !IsControllerAlive )
            {
                return;
            }
            
            Log.Error(LogCategory.Payments, "purchasing" );

            _subscribed = false;
            _presenter.BuyClicked -= BuySpinHandler;

            // This cancels whatever token an earlier buy held before the token for this buy is
            // taken.
            _cancelPaymentCts.Cancel();
            var token = _cancelPaymentCts.Token;
        
            // A pending source makes OnBonusRecovered wait until this buy settles.
            _isPurchaseInProgressTcs = new TaskCompletionSource();
            var buyResult = await _buyHandler.BuySpin( _extraBenefitsFlow, this );
            Log.Error(LogCategory.Payments, $"buy spin return" );
            if ( IsControllerAlive )
            {
                BuyResultHandler( buyResult, token );

                if ( !_isBought && _presenter != null )
                {
                    Log.Error(LogCategory.Payments, $"subscribe for buy" );
                    _subscribed = true;
                    _presenter.BuyClicked += BuySpinHandler;
                }
            }
        }

        /// <summary>
        /// Finished removes the recovery handler and marks the spin as bought. Aborted after a
        /// cancelled token completes the in-progress source, which releases OnBonusRecovered. Other
        /// statuses change nothing.
        /// </summary>
        private void BuyResultHandler( PaymentFlowStatus buyResult, CancellationToken token )
        {
            if ( buyResult == PaymentFlowStatus.Finished )
            {
                Log.Error(LogCategory.Payments, $"Payment completed" );
                _bonusPurchaseRecoverService.RemoveBonusHandler( BonusTypeId.DoubleSpin );
                _isBought = true;
            }
            else if ( buyResult == PaymentFlowStatus.Aborted && token.IsCancellationRequested )
            {
                _isPurchaseInProgressTcs.SetResult();
                Log.Error(LogCategory.Payments, $"Payment cancelled by recovery");
            }
        }

        /// <summary>
        /// Cancels any running buy and waits for it to settle, which is immediate when none runs.
        /// If the spin was still not bought, it removes the Buy handler so it cannot be bought
        /// again.
        /// </summary>
        private async Task OnBonusRecovered()
        {
            Log.Info(LogCategory.Payments, $"Lucky Spin recovered");
            _cancelPaymentCts.Cancel();
            
            await _isPurchaseInProgressTcs.Task;
            
            if ( IsControllerAlive && !_isBought )
            {
                Log.Info(LogCategory.Payments, $"Disabling ability to buy Lucky Spin" );
                _presenter.BuyClicked -= BuySpinHandler;
            }
        }

        /// <summary>
        /// Builds the perks-plus controller for this popup's view and promotion, bound to
        /// ViewContext, and adds it as a child.
        /// </summary>
        private void InitPerkPlusInAppController()
        {
            var controllerParameters = new PerksPlusInAppController.Parameters( _perksPlusView, InAppEventType.VIPGoldNow, GameFeature.DynamicLoyalty, GamePromotion.Mgap, "cyp_mgap" );
            var perksPlusController = _controllerFactory.CreateEx<PerksPlusInAppController, PerksPlusInAppController.Parameters>( controllerParameters ).WithContext( ViewContext ).Build();
            AddController( perksPlusController );
        }

        /// <summary>
        /// Waits for the mini game assets. On failure or stop it logs the download failure and
        /// completes. Otherwise it copies the source ticket and page attribute id, which
        /// ShowPurchase uses for analytics and the payment page request.
        /// </summary>
        private async void OnPurchaseAvailable()
        {
            var success = await _assetsHandler.RequestAndWait( "double_mini_game_after_purchase", StopToken );
            if ( !IsControllerAlive || !success )
            {
                _analytics.LogEvent( Events.ES.MgapFailedDownloadingResourcesEvent( string.Empty ) );
                Complete();
                return;
            }

            _sourceTransactionTicket = _mgapService.SourceTransactionTicket;
            _sourcePageAttributeId = _mgapService.SourcePageAttributeId;

            ShowPurchase();
        }

        /// <summary>
        /// Cancelling first marks a buy that is still running as cancelled, so an Aborted result
        /// from it counts as a recovery cancel. It then removes every subscription made in OnStart
        /// and disposes the presenters.
        /// </summary>
        protected override void OnStop()
        {
            _cancelPaymentCts.Cancel();
            _bonusPurchaseRecoverService.RemoveBonusHandler( BonusTypeId.DoubleSpin );
            _eventBusService.Publish( "Payments.Popup", "PaymentPopupClosed", PaymentPageType.EstimatedCurationStageEnding );

            _buyHandler.PurchaseFailed -= OnPurchaseFailed;

            _mgapService.PurchaseAvailable -= OnPurchaseAvailable;
            _mgapService.PlayAvailable -= OnPlayAvailable;

            _subscribeTokens.DisposeAll();

            DisposePresenters();
        }

        /// <summary>
        /// DisposePresenters checks for null, so calling it again after OnStop does nothing.
        /// </summary>
        protected override void OnDispose()
        {
            _cancelPaymentCts.DisposeIfNotNull();
            DisposePresenters();
        }

        /// <summary>
        /// Requests the page for this page type and passes the source page attribute as a
        /// parameter. For example, id 1234 becomes ("attributeId", "1234").
        /// </summary>
        private Task<bool> RequestPaymentPage()
        {
            using ( OverlayFactory.Show( ViewContext ) )
            {
                return _extraBenefitsFlow.GetPaymentPage( PaymentPageType.EstimatedCurationStageEnding, new KeyValuePair<string, string>( "attributeId", _sourcePageAttributeId.ToString() ) );
            }
        }

        /// <summary>
        /// Starts the reels and sound, then asks the service for a spin. A null result or a stopped
        /// controller shows an error popup and completes. Otherwise it stores the multiplier and
        /// sets the reels to land on the result.
        /// </summary>
        private async void PresenterOnSpinClicked()
        {
            _presenter.View.PlayB12Default();
            _presenter.View.StopSound();
            _presenter.View.PlaySound();
            // Passes 2 when an earlier spin result exists and 1 for the first spin.
            await _presenter.StartReels( false, _lastDoubleSpinModel != null ? 2 : 1 );
            // Passes 1 when there are no previous multipliers and 2 otherwise.
            _presenter.View.AnimateSpinIndication( _mgapService.PreviousMultipliers.Length == 0 ? 1 : 2 );
            _presenter.View.PlayLineDefault();
            if ( !IsControllerAlive )
            {
                await CompleteWithErrorPopup();
                return;
            }

            _lastDoubleSpinModel = await _mgapService.Spin();
            if ( !IsControllerAlive || _lastDoubleSpinModel == null )
            {
                await CompleteWithErrorPopup();
                return;
            }

            _storage.WinMultiplier = _lastDoubleSpinModel.Multiplier;
            // Hooked before ConfigureSpin starts, so the stop event is not missed. OnReelsStoped
            // unhooks itself.
            _presenter.ReelAnimationStopped += OnReelsStoped;
            await _presenter.ConfigureSpin( _lastDoubleSpinModel.Multiplier, _lastDoubleSpinModel.Reels );
        }

        /// <summary>
        /// The error popup is shown in the locked context and closed before the flow ends.
        /// </summary>
        private async Task CompleteWithErrorPopup()
        {
            await this.CreateAndShowPopup<GenericPopupResult, AbstractNode>(
                () => UIFactory.CreateAndInitialize<GenericErrorPopup>(),
                _lockedContext );
            Complete();
        }

        /// <summary>
        /// Runs once per spin when the reels stop. Before the last spin it enables every spin input
        /// again. After the last spin it animates the win, marks the losing and winning spin, runs
        /// the collect reward controller and completes.
        /// </summary>
        private async void OnReelsStoped()
        {
            _presenter.ReelAnimationStopped -= OnReelsStoped;
            if ( _config == null )
            {
                Complete();
                return;
            }

            _presenter.SetupSpin( _mgapService.PreviousMultipliers, _extraBenefitsFlow.CanBePurchaseWithSlotoBucks );

            if ( !_mgapService.IsLastSpin )
            {
                // All four inputs are enabled again so the next spin can start by button, hand
                // button or swipe.
                _presenter.ButtonState = ButtonStates.SpinAgain;
                _presenter.View.SpinDisabled = false;
                _presenter.View.HandBtnDisabled = false;
                _presenter.View.SwipeTouchDisabled = false;
                _presenter.View.BtnDisable = false;
            }
            else
            {
                // Inner circle availability decides whether the jackpot takes part in the win
                // multiplier animation.
                bool includeJackpot = _innerCircleAvailableSettings.IsAvailable;

                _multipliersPresenter.AnimateWinMultiplier( _lastDoubleSpinModel.Multiplier, _storage.Multipliers, _config, includeJackpot );
                // With two spins played, the second spin's multiplier is also selected in the
                // second slot.
                if ( _mgapService.PreviousMultipliers.Length == 2 )
                {
                    await _presenter.SelectSpinMultiplier( 2, _mgapService.PreviousMultipliers[ 1 ] );
                }

                _presenter.View.PlayPanelWin();

                _presenter.ButtonState = ButtonStates.Collect;
                var lose = 1;
                var win = 2;
                // The win is compared to the first spin's multiplier with a 0.01 tolerance for
                // floating point. For example, with previous {2, 3} and a win of 3 the difference
                // is 1, so lose=1 and win=2; a win of 2 gives lose=2 and win=1.
                if ( Math.Abs( _mgapService.DoubleWinData.WinMultiplier - _mgapService.PreviousMultipliers[ 0 ] ) < 0.01 )
                {
                    lose = 2;
                    win = 1;
                }

                await _presenter.SetLose( lose );
                await _presenter.AnimateWin( win );
                var rewardController = _controllerFactory.CreateEx<DoubleMiniGameAfterPurchaseCollectRewardController>( _mgapService.DoubleWinData ).WithContext( _lockedContext ).Build();
                AddController( rewardController );
                // Waits for the reward controller to finish before it is removed and the flow
                // completes.
                await rewardController.Result;
                RemoveController( rewardController );
                Complete();
            }
        }

        /// <summary>
        /// Common exit of every path. It clears the spin state, resets the service, disposes the
        /// presenters and announces the closed popup. It then shows the purchase result popup with
        /// the win, or with an empty win when a purchase was started. Finally it clears the
        /// transaction state and releases the locked context.
        /// </summary>
        private async void Complete()
        {
            _lastDoubleSpinModel = null;
            // The win is read before the reset: the reset clears the spins it is made from.
            var model = _mgapService.DoubleWinData;
            _mgapService.Reset();
            DisposePresenters();
            _eventBusService.Publish( "Payments.Popup", "PaymentPopupClosed", PaymentPageType.EstimatedCurationStageEnding );
            if ( model != null )
            {
                await _buyHandler.ShowSuccessfulPurchasePopup( model, _lastSuccessfulPurchaseResult, false );
            }
            else
            {
                // No successful purchase has been recorded yet, so it waits for the
                // SuccessfulCoinsPurchase event that completes the current transaction.
                if ( ReferenceEquals( _lastSuccessfulPurchaseResult, BuyCoinsResult.Empty ) || _lastSuccessfulPurchaseResult == null )
                {
                    if ( _transactionTcs != null )
                    {
                        var buyCoinsResult = await _transactionTcs.Task;
                        _lastSuccessfulPurchaseResult = buyCoinsResult;
                    }
                }

                if ( _transactionTcs != null )
                {
                    // The true flag goes with the empty win model. The balance delta is then reset
                    // silently before the balance is refreshed.
                    await _buyHandler.ShowSuccessfulPurchasePopup( DoubleWinViewModel.Empty, _lastSuccessfulPurchaseResult, true );
                    _balance.ResetDeltaSilent();
                    _balance.UpdateBalance();
                }
            }

            // Cleared so that the next mini game flow starts with no leftover transaction.
            _transactionTcs = null;
            _lastSuccessfulPurchaseResult = BuyCoinsResult.Empty;

            // Null when PreparePopup never ran, hence DisposeIfNotNull.
            _lockedContext.DisposeIfNotNull();
        }

        /// <summary>
        /// Unhooks all presenter events, closes and disposes the view and drops the presenter. The
        /// null check makes repeated calls do nothing.
        /// </summary>
        private void DisposePresenters()
        {
            if ( _presenter != null )
            {
                _presenter.BuyClicked -= BuySpinHandler;
                _presenter.SpinClicked -= PresenterOnSpinClicked;
                _presenter.CollectClicked -= PresenterOnCollectClicked;
                _presenter.CloseClicked -= PresenterOnCloseClicked;
                _presenter.MgapShown -= OnMgapShown;
                _presenter.View?.DoClose( Unit.Nothing );
                _presenter.View.DisposeIfNotNull();
                _presenter = null;
            }
        }
    }
}
