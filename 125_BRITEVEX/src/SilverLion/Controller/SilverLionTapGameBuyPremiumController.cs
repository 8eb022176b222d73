/*
 * Runs the screen that leads a player into a premium round of the tap game and ends with a boolean
 * result: true once the player pays or accepts a free round, false when they reject it, an error
 * occurs or the controller stops. InitParameters must run before OnStart, because OnStart reads
 * the round info, guid and free or restore flags that it stores. OnStart builds the transition
 * presenter, fetches the payment offer, plays the transition and only then wires the buttons.
 * Closing opens a confirmation popup whose buy button uses the same payment path, and a cancelled
 * or retryable purchase is re-checked against the game service preview before the buttons are
 * enabled again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using SF.Common.Controllers.Infra;
using Monosyne.Ext;
using SF.Common.UI;
using PaymentPageTemplate.API;
using PaymentPageTemplate.API.Model;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.ExtraBenefitsBox.Api.Events;
using BRITEVEX.Payments.API.Contracts.Service;
using BRITEVEX.Payments.API.Contracts.View;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Payments.API.Model.Result;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SilverLion.Presenter;
using BRITEVEX.SilverLion.Service;
using BRITEVEX.SilverLion.View.AdditionalResources;
using BRITEVEX.SilverLion.View.Game;
using BRITEVEX.SilverLion.Command;
using BRITEVEX.SilverLion.View.AreYouSurePopup;
using BRITEVEX.SilverLion.Data.Model;
using XLog;
using EventBus;
using BRITEVEX.SilverLion.View.Game.Bonus;
using Facebook.Common;
using Monosyne.Scene.V3;
using BRITEVEX.AutofacExtensions.Controllers;

namespace BRITEVEX.SilverLion.Controller
{
    /// <summary>
    /// The bool result is set only through Complete calls spread over the start, payment and
    /// rejection paths.
    /// </summary>
    public class SilverLionTapGameBuyPremiumController : UIControllerWithResultBase<bool>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SilverLionTapGameBuyPremiumController));
        private readonly IPresenterFactory _presenterFactory;
        private readonly ISilverLionTapsGameService _tapsGameService;
        private readonly ICommandFactory _commandFactory;
        private readonly IPaymentPageTemplateService _paymentPageTemplateService;
        private readonly IPaymentSystem _paymentSystem;
        private readonly IPaymentFlow _paymentFlow;
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly IPaymentPopups _paymentPopups;
        private readonly IFeatureProvider _featureProvider;
        
        private readonly SilverLionTapGameRoarPresenter _roarPresenter;
        private SilverLionTapsGameTransitionPresenter _transitionPresenter;
        private PaymentPageTemplateModel _pageTemplateModel;
        private SilverLionTapGameAreYouSurePopup _areYouSurePopup;
        private PremiumRoundInfoModel _premiumRoundInfoModel;
        /// <summary>
        /// Starts as PremiumTapsGame and switches to PremiumTapsGameAreYouSure once the
        /// confirmation popup is shown, so purchases made from the popup are created with that
        /// source.
        /// </summary>
        private  TransactionSourceType _transactionSourceType = TransactionSourceType.PremiumTapsGame;
        private SilverLionTapGamePremiumBgView _premiumBgView;
        private string _guid;
        /// <summary>
        /// When true, no payment data is loaded and the buy button completes the round for free.
        /// </summary>
        private bool _isPremiumRoundOnUs;
        /// <summary>
        /// When true, the promo roar on transition is skipped.
        /// </summary>
        private bool _isRestoring;

        public SilverLionTapGameBuyPremiumController(SilverLionTapGameRoarPresenter roarPresenter,
            IUIFactory uiFactory,
            IOverlayFactory overlayFactory,
            IPresenterFactory presenterFactory,
            ISilverLionTapsGameService tapsGameService,
            ICommandFactory commandFactory,
            IPaymentPageTemplateService paymentPageTemplateService,
            IPaymentSystem paymentSystem,
            IPaymentFlow paymentFlow,
            IPaymentPopups paymentPopups,
            IEventBusPublisher eventBusPublisher,
            IFeatureProvider featureProvider) : base(uiFactory, overlayFactory)
        {
            _presenterFactory = presenterFactory;
            _tapsGameService = tapsGameService;
            _commandFactory = commandFactory;
            _paymentPageTemplateService = paymentPageTemplateService;
            _paymentSystem = paymentSystem;
            _paymentFlow = paymentFlow;
            _paymentPopups = paymentPopups;
            _eventBusPublisher = eventBusPublisher;
            _featureProvider = featureProvider;

            _roarPresenter = roarPresenter;
        }
        
        protected override void OnInitialize()
        {
        }

        protected override async void OnStart()
        {
            // The transition presenter is built over the roar presenter's view, so both presenters
            // work on the same view.
            _transitionPresenter = _presenterFactory.Create<SilverLionTapsGameTransitionPresenter, ISilverLionTapsGameTransitionView>(_roarPresenter.View);

            // Not awaited, so the logo, girls and background views load while the steps below run.
            InitAdditionalResources();
            
            // A free round needs no payment page; every other round must load the offer first.
            if (_isPremiumRoundOnUs)
                _transitionPresenter.ShowPremiumRoundOnUs();
            else
                await PreparePaymentData();

            // The awaited calls may have outlived the controller, so the sequence stops here
            // without touching the views.
            if (!IsControllerAlive) return;

            await _transitionPresenter.ShowTransitionAnimation();

            if (!IsControllerAlive)
            {
                Complete(false);
                return;
            }
            
            // Buttons are wired only after the transition animation has finished, so a purchase
            // cannot start while it is still playing.
            SubscribeToButtons();
            
            _transitionPresenter.InitPremiumBg(_premiumBgView);
            
            // The promo roar plays only when the round has promo tiles and is not being restored.
            if (_premiumRoundInfoModel.PromoTilesCount > 0 && !_isRestoring)
                await _roarPresenter.PlayPromoRoarOnTransition(_premiumRoundInfoModel.OnlyPromoTiles);
            
            if (!IsControllerAlive)
            {
                Complete(false);
                return;
            }
            
            _transitionPresenter.SetPremiumRoundBenefitsDescription(_premiumRoundInfoModel);
        }

        /// <summary>
        /// Must be called before the controller starts. It also passes the round info to the roar
        /// presenter so the tiles can be prepared for the transition.
        /// </summary>
        internal void InitParameters(string guid, PremiumRoundInfoModel premiumRoundInfoModel, bool isPremiumRoundOnUs, bool isRestoring)
        {
            _guid = guid;
            _premiumRoundInfoModel = premiumRoundInfoModel;
            _isPremiumRoundOnUs = isPremiumRoundOnUs;
            _isRestoring = isRestoring;
            
            _roarPresenter.InitTransitionToPremiumRoundTiles(premiumRoundInfoModel, isRestoring);
        }

        private void SubscribeToButtons()
        {
            // A free round wires only the buy button, to OnFreeButtonClicked, and never wires the
            // close button.
            if (_isPremiumRoundOnUs)
            {
                _transitionPresenter.BuyButtonClicked += OnFreeButtonClicked;
                return;
            }
         
            // The extra benefits box relies on _pageTemplateModel, which PreparePaymentData has
            // already loaded by the time the buttons are wired.
            if (_featureProvider.IsFeatureIdEnabled(GameFeatureString.SilverLionExtraBenefitsIndication))
            {
                SetupExtraBenefitsBox();
                _transitionPresenter.SetBenefitButton();
            }
            
            _transitionPresenter.BuyButtonClicked += OnBuyButtonClicked;
            _transitionPresenter.CloseButtonClicked += OnCloseButtonClicked;
        }

        /// <summary>
        /// Creates three views in order. A null view only logs a warning and does not stop the
        /// sequence, so the presenter is handed whatever was created.
        /// </summary>
        private async Task InitAdditionalResources()
        {
            var logoView = await UIFactory.CreateAndInitializeAsync<SilverLionTapGameTransitionLogoView>(StopToken);
            
            CheckResource(logoView, "logoContainerView");
            
            _transitionPresenter.InitLogoAnimation(logoView);
            
            var girlsAnimView = await UIFactory.CreateAndInitializeAsync<SilverLionTapGameGirlsAnimView>(StopToken);
            
            CheckResource(girlsAnimView, "girlsContainerView");
            
            _transitionPresenter.InitGirlsAnimation(girlsAnimView, true);

            _premiumBgView = await UIFactory.CreateAndInitializeAsync<SilverLionTapGamePremiumBgView>(StopToken);
            
            CheckResource(_premiumBgView, nameof(_premiumBgView));
        }

        /// <summary>
        /// Only logs the missing view and does not stop the flow.
        /// </summary>
        private void CheckResource(ContainerNode container, string name)
        {
            if (container == null)
                Log.Warn($"{name} container wasn't created");
        }

        private async Task PreparePaymentData()
        {
            _pageTemplateModel = await _paymentPageTemplateService.GetPaymentPage(new[] { PaymentPageType.SilverLionPremiumRound });
            
            // An empty page, an empty first option or a stopped controller shows the error popup
            // and completes with false, and no payment data reaches the presenter.
            if (_pageTemplateModel == PaymentPageTemplateModel.Empty || _pageTemplateModel.FirstPaymentOption == PaymentPageTemplateOptionModel.Empty || !IsControllerAlive)
            {
                await _commandFactory
                    .Get<SilverLionShowErrorPopupCommand>()
                    .Execute(ViewContext, StopToken);
                
                Log.Error("Get payment page failed, PaymentPageTemplateModel is empty");
                Complete(false);
                return;
            }

            _transitionPresenter.SetPaymentData(_pageTemplateModel.FirstPaymentOption);
        }

        /// <summary>
        /// Announces that the premium round payment popup opened, then hands the benefits of the
        /// first card of the first card holder to the benefits box, together with the view
        /// container that displays them.
        /// </summary>
        private void SetupExtraBenefitsBox()
        {
            if (_pageTemplateModel == PaymentPageTemplateModel.Empty || _pageTemplateModel.CardHolders.FirstOrDefault() == PaymentPageTemplateCardHolderModel.Empty)
            {
                Log.Warn("No data for extra benefits box. Benefits box will not be shown");
                return;
            }
            
            _eventBusPublisher.Publish("Payments.Popup", "PaymentPopupOpened", PaymentPageType.SilverLionPremiumRound);
            
            _eventBusPublisher.Publish("ExtraBenefitsBox", "ExtraBenefitsBox.SetExtraBenefitsOnView", 
                new SetExtraBenefitsBoxEventData
                {
                    Container = _transitionPresenter.View.ExtraBenefitsHolder,
                    Benefits = _pageTemplateModel.CardHolders[0].Cards[0].Benefits,
                    PaymentPageType = PaymentPageType.SilverLionPremiumRound
                });
        }

        /// <summary>
        /// The confirmation popup's assets are loaded by name before the popup is created.
        /// </summary>
        private async void OnCloseButtonClicked()
        {
            var loaded = await _commandFactory
                .Get<SilverLionLoadAssetsCommand>()
                .Execute("silver_lion_are_you_sure_popup", StopToken);
            
            if (!loaded)
            {
                RejectPremiumRound();
            }

            ShowAreYouSurePopup();
        }

        private async Task ShowAreYouSurePopup()
        {
            _areYouSurePopup = await UIFactory.CreateAndInitializeAsync<SilverLionTapGameAreYouSurePopup>();
            
            // DisposeIfNotNull covers the case where the popup was created but the controller
            // stopped during the await.
            if (!IsControllerAlive || _areYouSurePopup == null)
            {
                _areYouSurePopup.DisposeIfNotNull();
                Complete(false);
                return;
            }
            
            // The popup shows the same first payment option as the transition screen, plus the
            // upper bounds of coins and gems from the round info.
            _areYouSurePopup.SetData(_pageTemplateModel.FirstPaymentOption, 
                    _premiumRoundInfoModel.CoinsUpTo, 
                    _premiumRoundInfoModel.GemsUpTo);
            
            this.ShowPopup(_areYouSurePopup, ViewContext);
            
            _transactionSourceType = TransactionSourceType.PremiumTapsGameAreYouSure;
            // The popup's buy button reuses the main purchase path, and its close button rejects
            // the round.
            _areYouSurePopup.BuyBtnClicked += OnBuyButtonClicked;
            _areYouSurePopup.CloseBtnClicked += RejectPremiumRound;
        }

        /// <summary>
        /// Tells the service, by guid, that the premium round was declined, then completes with
        /// false.
        /// </summary>
        private void RejectPremiumRound()
        {
            _tapsGameService.RejectPremiumRound(_guid);
            Complete(false);
        }

        private void OnBuyButtonClicked()
        {
            // ProcessPayment is started without await because this is a void event handler.
            ProcessPayment();
        }
        
        private void  OnFreeButtonClicked()
        {
            Complete(true);
        }

        /// <summary>
        /// Buys the first payment option. The overlay and disabled buttons stay in place while the
        /// payment flow runs, and the outcome either completes the controller or hands over to the
        /// retry check.
        /// </summary>
        private async Task ProcessPayment()
        {
            var option = _pageTemplateModel.FirstPaymentOption;
            
            // The overlay is disposed when the using block exits, including on every early return
            // below.
            using (OverlayFactory.Show(ViewContext))
            {
                _transitionPresenter.DisableButtonsDuringPayment(true);
                
                // The transaction is passed as a factory so the payment flow decides when to
                // create it. It carries the page, option and attribute ids, the current source
                // type and the game guid as "gameId".
                var paymentResult = await _paymentFlow.Buy(PaymentType.PremiumTapGame,
                    option.MobileProductName,
                    option.Cost,
                    () => _paymentSystem.CreateTransaction(
                        PaymentType.PremiumTapGame,
                        option.MobileProductName,
                        option.Cost,
                        option.PaymentPageId,
                        option.OptionId,
                        option.PageAttributeId,
                        _transactionSourceType,
                        new []
                        {
                            new KeyValuePair<string, string>("gameId", _guid),
                        }),
                    StopToken);

                if (!IsControllerAlive)
                {
                    Complete(false);
                    return;
                }

                // Popups for a restricted country or a failed or unknown status are shown before
                // the outcome check below.
                await HandlePayment(paymentResult.Status);

                if (!IsControllerAlive)
                {
                    Complete(false);
                    return;
                }
                
                // These three outcomes lead to the retry check, and any status not listed here
                // falls through to Complete(true).
                if (paymentResult.Status == PaymentFlowStatus.Cancelled || 
                    paymentResult.Payment.VerifyStatus == InAppPurchases.VerifyStatus.NetworkError ||
                    paymentResult.Status == PaymentFlowStatus.NeedRetry)
                {
                    Log.Error($"Payment cancelled or need retry");
                    await HandleBuyRetry();
                    return;
                }
                
                Complete(true);
            }
        }

        /// <summary>
        /// A cancelled or retryable report may still hide a completed purchase, so the preview
        /// decides between finishing with true and letting the player try again.
        /// </summary>
        private async Task HandleBuyRetry()
        {
            if (await CheckIfGameWasPurchased())
                Complete(true);
            else
                HandleButtonsForRetry();
        }

        /// <summary>
        /// Looks up this round's game in the preview by guid. SingleOrDefault expects at most one
        /// entry with that id, and a missing game counts as not purchased. A null or empty preview,
        /// or a stopped controller, completes with false.
        /// </summary>
        private async Task<bool> CheckIfGameWasPurchased()
        {
            var preview = await _tapsGameService.GetPreview();

            if (!IsControllerAlive || preview.IsNullOrEmpty())
            {
                Complete(false);
                return false;
            }
            
            var premiumRoundGame = preview.SingleOrDefault(g => g.Id == _guid);
            return premiumRoundGame != null && premiumRoundGame.IsPremiumRoundPurchased;
        }

        private void HandleButtonsForRetry()
        {
            // Buttons are enabled again on the popup when it exists, otherwise on the transition
            // screen.
            if (_areYouSurePopup != null)
                _areYouSurePopup.EnableBuyButton();
            else
                _transitionPresenter.DisableButtonsDuringPayment(false);
        }

        /// <summary>
        /// Only RestrictedCountry, Failed and Unknown show a popup; any other status shows nothing.
        /// </summary>
        private async Task HandlePayment(PaymentFlowStatus paymentResultStatus)
        {
            switch (paymentResultStatus)
            {
                case PaymentFlowStatus.RestrictedCountry:
                    await _paymentPopups.ShowPaymentsRestrictedPopup(this, null);
                    break;
                case PaymentFlowStatus.Failed:
                case PaymentFlowStatus.Unknown:
                    await _paymentPopups.ShowPurchaseFailedPopup(this, "", null);
                    break;
            }
        }

        /// <summary>
        /// Removes the handlers added in SubscribeToButtons and ShowAreYouSurePopup and disposes
        /// the popup, so no click reaches a stopped controller.
        /// </summary>
        protected override void OnStop()
        {
            _transitionPresenter.BuyButtonClicked -= OnBuyButtonClicked;
            _transitionPresenter.CloseButtonClicked -= OnCloseButtonClicked;
            if (_areYouSurePopup != null)
            {
                _areYouSurePopup.BuyBtnClicked -= OnBuyButtonClicked;
                _areYouSurePopup.CloseBtnClicked -= RejectPremiumRound;
                _areYouSurePopup.DisposeIfNotNull();
            }
        }
        
        protected override void OnDispose()
        {
        }
    }
}
