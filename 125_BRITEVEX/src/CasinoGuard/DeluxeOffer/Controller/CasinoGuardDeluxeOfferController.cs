/*
 * Shows the deluxe offer popup and runs its purchase. Under an overlay, OnStart loads the payment
 * info, creates the popup and initializes settings. It then wires presenters for the offer, bubble
 * speech and coins recount, publishes the extra-benefits events and awaits the modal. A buy click
 * runs the payment in a child view context, and on success the coins animate before the popup
 * closes. Both OnStart and OnBuyClicked call Complete(Unit.Nothing) from a finally block, whatever
 * their outcome.
 */
using System;
using SF.Common.Controllers.Infra;
using Monosyne;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CasinoGuard.Command;
using BRITEVEX.CasinoGuard.DeluxeOffer.Commands;
using BRITEVEX.CasinoGuard.DeluxeOffer.View;
using BRITEVEX.CasinoGuard.DeluxeOffer.Presenter;
using BRITEVEX.CasinoGuard.DeluxeOffer.Presenter.Interface;
using BRITEVEX.CasinoGuard.DeluxeOffer.Model;
using BRITEVEX.CasinoGuard.Exception;
using BRITEVEX.CasinoGuard.Model;
using BRITEVEX.CasinoGuard.Service.Interface;
using BRITEVEX.CasinoGuard.Utils.BubbleSpeechPresenter;
using BRITEVEX.CasinoGuard.Utils.CoinsRecountPresenter;
using BRITEVEX.CoinsFlyAnimation.Api.Command;
using BRITEVEX.CoinsFlyAnimation.Api.Settings;
using BRITEVEX.Presenters.Presenter;
using SF.Common.Utils;
using EventBus;
using BRITEVEX.ExtraBenefitsBox.Api.Events;
using BRITEVEX.Payments.API.Model;
using XLog;
using AbstractNode = Monosyne.Scene.V3.AbstractNode;

namespace BRITEVEX.CasinoGuard.DeluxeOffer.Controller
{
    public class CasinoGuardDeluxeOfferController: ControllerWithResultBase<Unit>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("CasinoGuardDeluxeOfferController");

        private readonly CasinoGuardDeluxeOfferModel _offerModel;
        private readonly IPresenterFactory _presenterFactory;
        private readonly ICasinoGuardViewFactory _viewFactory;
        private readonly ICommandFactory _commandFactory;
        private readonly ICasinoGuardSettings _casinoGuardSettings;
        private readonly IEventBusService _eventBusService;
        private readonly IShowCoinsFlyFixedAnimationCommand _coinsAnimation;
        private readonly IOverlayFactory _overlayFactory;

        /// <summary>
        /// Assigned in SetupPopup and stays null if OnStart fails before that point, which is why
        /// OnStop checks it.
        /// </summary>
        private CasinoGuardDeluxeOfferPresenter _presenter;
        /// <summary>
        /// Filled by the payment-info command before the popup exists; SetupPopup and OnBuyClicked
        /// both read it afterwards.
        /// </summary>
        private CasinoGuardOfferPaymentModel _paymentModel;
        

        public CasinoGuardDeluxeOfferController(CasinoGuardDeluxeOfferModel offerModel,
            IPresenterFactory presenterFactory, ICasinoGuardViewFactory viewFactory,
            ICommandFactory commandFactory, ICasinoGuardSettings casinoGuardSettings, 
            IEventBusService eventBusService, IShowCoinsFlyFixedAnimationCommand coinsAnimation,
            IOverlayFactory overlayFactory)
        {
            _offerModel = offerModel;
            _presenterFactory = presenterFactory;
            _viewFactory = viewFactory;
            _commandFactory = commandFactory;
            _casinoGuardSettings = casinoGuardSettings;
            _eventBusService = eventBusService;
            _coinsAnimation = coinsAnimation;
            _overlayFactory = overlayFactory;
        }

        protected override void OnInitialize()
        {
        }
        /// <summary>
        /// This is async void, so only the three listed exception types are caught here; the
        /// finally block still completes the controller on any exit.
        /// </summary>
        protected override async void OnStart()
        {
            try
            {
                CasinoGuardDeluxeOfferPopup popup;
                // The overlay covers only the loading steps and is removed before the modal is
                // shown.
                using (_overlayFactory.Show(ViewContext))
                {
                    Log.Info("Get payment page");
                    _paymentModel = await _commandFactory.Get<CasinoGuardGetPaymentInfoCommand>().Execute(StopToken);
                    Log.Info("Create deluxe offer popup");
                    popup = await _viewFactory
                        .Create<CasinoGuardDeluxeOfferPopup>("casino_guard_deluxe_offer", StopToken);
                    await _commandFactory.Get<CasinoGuardInitializeSettingsCommand>().Execute(StopToken);
                }

                // The popup is disposed when the modal returns or throws.
                using (popup)
                {
                    SetupPopup(popup);
                    Log.Info("Show deluxe offer popup");
                    await ViewContext.ShowModal<Unit, AbstractNode>(popup, StopToken);
                }
            }
            catch (CasinoGuardResourceException e)
            {
                Log.Error(e.Message ?? "");
            }
            catch (OperationCanceledException e)
            {
                Log.Info(FormattableString.Invariant($"Showing deluxe offer popup canceled, stack trace = {e.StackTrace}"));
            }
            catch (CasinoGuardPaymentException e)
            {
                Log.Info(e.Message ?? "");
            }
            finally
            {
                Complete(Unit.Nothing);
            }
        }

        protected override void OnStop()
        {
            // Detaching on stop keeps a late buy click from starting a payment after the
            // controller has stopped.
            if (_presenter != null) _presenter.BuyClicked -= OnBuyClicked;
        }

        protected override void OnDispose()
        {
        }

        private void SetupPopup(CasinoGuardDeluxeOfferPopup popup)
        {
            // CoinsMore is the total minus the initial amount; for example, an initial 800 against
            // 1000 coins shows 1000 total and 200 more.
            var initialCoins = _offerModel.GetInitialCoins(_paymentModel.Coins);
            _presenter = _presenterFactory.CreateWithParam<CasinoGuardDeluxeOfferPresenter, ICasinoGuardDeluxeOfferPopup, CasinoGuardOfferPopupModel>
                (popup,new CasinoGuardOfferPopupModel(_offerModel.Jars, _paymentModel.Cost, _paymentModel.Coins, _paymentModel.Coins - initialCoins));
            
            _presenterFactory.CreateWithParam<CasinoGuardBubbleSpeechPresenter, ICasinoGuardBubbleSpeechView, 
                    CasinoGuardBubbleSpeechParameters>
                (popup, new CasinoGuardBubbleSpeechParameters(_casinoGuardSettings.OfferAutoSwitchBubbleSpeechTimeSec * 1000));
            _presenterFactory.CreateWithParam<CasinoGuardCoinsRecountPresenter, ICasinoGuardCoinsRecountView, CasinoGuardCoinsRecountParameters>
                (popup, new CasinoGuardCoinsRecountParameters(initialCoins, _paymentModel.Coins, popup.GetPotAnimationLength() * _offerModel.Jars));
            _presenter.BuyClicked += OnBuyClicked;
            if (_casinoGuardSettings.InnerCircleIndicationEnabled)
            {
                _presenter.ShowInnerCircle(_casinoGuardSettings.InnerCircleDiscountPercent);
            }
            SetupExtraBenefitsBox(_paymentModel);
        }

        private void SetupExtraBenefitsBox(CasinoGuardOfferPaymentModel paymentModel)
        {
            // First announces the opened payment popup with its page type, then hands the
            // presenter's container, asset id, benefits and page type to the extra benefits box.
            _eventBusService.Publish("Payments.Popup", "PaymentPopupOpened", paymentModel.PaymentPageType);
            _eventBusService.Publish("ExtraBenefitsBox", "ExtraBenefitsBox.SetExtraBenefitsOnView",
                new SetExtraBenefitsBoxEventData()
                {
                    Container = _presenter.ExtraBenefitsBoxContainer,
                    AssetId = paymentModel.AssetId,
                    Benefits = paymentModel.Benefits,
                    PaymentPageType = paymentModel.PaymentPageType
                });
        }

        private async void OnBuyClicked()
        {
            try
            {
                // Touches are disabled first so that further clicks cannot start a second payment
                // while this one runs.
                _presenter.DisableTouches();
                Log.Info("Start payment");
                // The payment runs in a child of the current view context tied to StopToken, set
                // as this controller's context; the using disposes the child afterwards.
                using (var purchaseContext = ViewContext.CreateChild(StopToken))
                {
                    SetViewContext(purchaseContext);
                    if (await _commandFactory.Get<CasinoGuardProcessPaymentCommand>()
                            .Execute(_paymentModel.FirstPaymentOption, this))
                    {
                        _presenter.AnimateCoins();
                        await _coinsAnimation.Execute(new CoinsFlyFixedAnimationParameters(
                            _presenter.CoinsFlyContainer, _paymentModel.Coins));
                        // A cancellation raised here skips ClosePopup and goes to the catch below.
                        StopToken.ThrowIfCancellationRequested();
                    }
                }

                // Also reached when the payment command returns false, so a failed or declined
                // purchase closes the popup as well.
                _presenter.ClosePopup();
            }
            catch (OperationCanceledException e)
            {
                Log.Info(FormattableString.Invariant($"Showing deluxe offer popup canceled, stack trace = {e.StackTrace}"));
            }
            catch (CasinoGuardPaymentException e)
            {
                Log.Info(e.Message ?? "");
            }
            finally
            {
                Complete(Unit.Nothing);
            }
        }
    }
}
