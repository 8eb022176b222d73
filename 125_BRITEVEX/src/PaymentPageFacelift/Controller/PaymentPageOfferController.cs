/*
 * Prepares and presents a personal offer card on the payment page. OnStart runs a chain that
 * triggers a timed-package offer, looks up the active payment-page offer, loads its template and
 * builds the offer view model. Its Finally step completes a TaskCompletionSource with whether a
 * view model was built. GetOfferPresenter awaits that result, so callers may ask for the presenter
 * before preparation finishes. It then creates the card presenter, wires its buy, expiry and
 * coupon-animation events, and returns it or null.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Ext;
using PaymentPageTemplate.API;
using PaymentPageTemplate.API.Model;
using PaymentPageTemplate.Presenter.CardPresenters;
using PaymentPageTemplate.Provider;
using PaymentPageTemplate.ViewModel;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.PaymentPageFacelift.View;
using BRITEVEX.PersonalOffers.API.Commands;
using BRITEVEX.PersonalOffers.API.Model;
using BRITEVEX.PersonalOffers.API.Service;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Payments.API.Model;
using XLog;

namespace BRITEVEX.PaymentPageFacelift.Controller
{
    public class PaymentPageOfferController : ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(PaymentPageOfferController));
        private readonly IPaymentPageFaceliftShouldApplyCouponInfoProvider _couponInfoProvider;
        private readonly IPersonalOffersService _poService;
        private readonly IPaymentPageTemplateService _paymentPageTemplateService;
        private readonly IPaymentPageTemplateCardPresenterProvider _cardPresenterProvider;
        private readonly ICommandFactory _commandFactory;
        /// <summary>
        /// Completed by SetCompletionSource, with true only when a view model exists. TrySetResult
        /// keeps a second completion from throwing.
        /// </summary>
        private readonly TaskCompletionSource<bool> _offerPreparationSource;

        /// <summary>
        /// The events start with an empty delegate so that they can be invoked without a null
        /// check.
        /// </summary>
        public event Action OfferBoughtSuccessfully = delegate { };
        public event Action OfferExpired = delegate { };
        /// <summary>
        /// These start as the Empty sentinels and are compared with == below to mark that no offer
        /// or no view model was found.
        /// </summary>
        private PersonalOfferModel _offerModel = PersonalOfferModel.Empty;
        private PersonalOfferViewModel _offerViewModel = PersonalOfferViewModel.Empty;
        private PaymentPageTemplateCardV2RootPresenter _presenter;
        
        public PaymentPageOfferController(
            IPaymentPageFaceliftShouldApplyCouponInfoProvider couponInfoProvider,
            IPersonalOffersService poService,
            IPaymentPageTemplateService paymentPageTemplateService,
            IPaymentPageTemplateCardPresenterProvider cardPresenterProvider,
            ICommandFactory commandFactory)
        {
            _couponInfoProvider = couponInfoProvider;
            _poService = poService;
            _paymentPageTemplateService = paymentPageTemplateService;
            _cardPresenterProvider = cardPresenterProvider;
            _commandFactory = commandFactory;
            _offerPreparationSource = new TaskCompletionSource<bool>();
        }
        
        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            // Each Then step receives StopToken, and Finally sets the completion source at the end
            // of the chain so that GetOfferPresenter can proceed.
            Observable.FromAsync(FireOfferTrigger)
                .Then(GetOfferModel, StopToken)
                .Then(GetPaymentPageTemplate, StopToken)
                .Then(GetOfferViewModel, StopToken)
                .Finally(SetCompletionSource);
        }

        private Task<bool> FireOfferTrigger() => _poService.TriggerOffer(TriggerType.TimedPackage);
        
        private Task<PersonalOfferModel> GetOfferModel(bool newOffersTriggered)
        {
            // The trigger's boolean is ignored. The out parameter overwrites _offerModel, and that
            // same field is returned.
            _poService.TryGetActiveOfferByType(PersonalOfferType.PaymentPage, out _offerModel);

            return Task.FromResult(_offerModel);
        }

        private Task<PaymentPageTemplateModel> GetPaymentPageTemplate(PersonalOfferModel offerModel)
        {
            // Checks the field rather than the parameter. Both hold the same model because
            // GetOfferModel returns the field. An empty model skips the fetch and passes an empty
            // template on.
            if (_offerModel == PersonalOfferModel.Empty)
            {
                return Task.FromResult(PaymentPageTemplateModel.Empty);
            }
            
            return _paymentPageTemplateService.GetPaymentPageById(_offerModel.PaymentPageId);
        }

        private void GetOfferViewModel(PaymentPageTemplateModel paymentPageTemplate)
        {
            // With an empty template, the view model stays PersonalOfferViewModel.Empty, which
            // later makes the preparation result false.
            if (paymentPageTemplate != PaymentPageTemplateModel.Empty)
            {
                _offerViewModel = _commandFactory
                    .Get<IBuildPersonalOfferViewModelCommand>()
                    .Execute(_offerModel, paymentPageTemplate);
            }
        }

        private void SetCompletionSource()
        {
            var canCreateOfferPresenter = _offerViewModel != PersonalOfferViewModel.Empty;
            _offerPreparationSource.TrySetResult(canCreateOfferPresenter);
        }

        /// <summary>
        /// Waits for preparation, creates the presenter only if preparation succeeded, wires it
        /// only if it is valid, then maps the final flag to the presenter or null. Null and false
        /// are the values given for the skipped ThenIf steps.
        /// </summary>
        public Task<PaymentPageTemplateCardV2RootPresenter> GetOfferPresenter() => 
            Observable.FromAsync(GetOfferPreparationTask)
                .ThenIf(IsOfferPrepared, CreateOfferPresenter, null, StopToken)
                .ThenIf(IsOfferPresenterValid, InitOfferPresenter, false, StopToken)
                .Then(GetOfferPresenterInternal, StopToken);

        private Task<bool> GetOfferPreparationTask() => 
            _offerPreparationSource.Task;

        /// <summary>
        /// Logs an info entry when preparation failed and passes the flag through unchanged as the
        /// condition.
        /// </summary>
        private static bool IsOfferPrepared(bool isOfferPrepared)
        {
            if (!isOfferPrepared)
            {
                Log.Info(LogCategory.Feature, $"Failed to prepare payment page offer view");
            }

            return isOfferPrepared;
        }
        private Task<PaymentPageTemplateCardV2RootPresenter> CreateOfferPresenter()
        {
            // The card model combines display data from the view model with the end time and
            // purchase-count limits from the offer model.
            var model = new PaymentPageTemplateCardV2ViewModel(
                _offerViewModel.PaymentCardModel,
                _offerViewModel.AssetId,
                _offerModel.EndTime,
                _offerModel.MaxPurchaseCount,
                _offerModel.CurrentPurchaseCount);
            var shouldShowCouponAnimation = _couponInfoProvider.ShouldShowCouponAnimation();

            return _cardPresenterProvider.Provide(model, shouldShowCouponAnimation, StopToken);
        }

        private bool IsOfferPresenterValid(PaymentPageTemplateCardV2RootPresenter presenter)
        {
            // Stores the presenter as a side effect so that later steps and OnDispose can use it.
            // A null presenter, or one without a View, counts as invalid.
            _presenter = presenter;
            
            return _presenter?.View != null;
        }

        private Task<bool> InitOfferPresenter()
        {
            // Unsubscribing before subscribing keeps a handler from being attached twice if
            // initialisation runs again.
            _presenter.BuyClicked -= OnBuyClicked;
            _presenter.BuyClicked += OnBuyClicked;

            _presenter.Expired -= OnTimerEnded;
            _presenter.Expired += OnTimerEnded;

            // The coupon animation handler is removed first and re-added only when the provider
            // says the animation should show.
            _couponInfoProvider.CouponAppliedAnimationStarted -= _presenter.StartCouponAnimation;
            if (_couponInfoProvider.ShouldShowCouponAnimation())
            {
                _couponInfoProvider.CouponAppliedAnimationStarted += _presenter.StartCouponAnimation;
            }

            return Task.FromResult(true);
        }

        private void OnTimerEnded()
        {
            OfferExpired();
        }

        /// <summary>
        /// Declared async void because it is an event handler. The liveness check after the await
        /// drops the outcome if the controller stopped during the purchase.
        /// </summary>
        private async void OnBuyClicked(PaymentPageTemplateCardV2ViewModel cardModel)
        {
            var buyResult = await _commandFactory.Get<IBuyPersonalOfferCommand>().Execute(
                this,
                _offerViewModel, 
                TransactionSourceType.PaymentPage);
            
            if (!IsControllerAlive)
                return;
            
            // Only PaymentFlowStatus.Paid raises OfferBoughtSuccessfully. Every other status is
            // logged as an error.
            if (buyResult == PaymentFlowStatus.Paid)
            {
                OfferBoughtSuccessfully();
            }
            else
            {
                Log.Error(LogCategory.Feature,$"Failed to purchase payment page offer");
            }
        }

        /// <summary>
        /// Returns the stored presenter only when wiring reported true, otherwise null.
        /// </summary>
        private Task<PaymentPageTemplateCardV2RootPresenter> GetOfferPresenterInternal(bool isPresenterInitiated) => 
            Task.FromResult(isPresenterInitiated ? _presenter : null);
        protected override void OnStop() { }

        /// <summary>
        /// Disposes the presenter's view container and detaches all three handlers wired in
        /// InitOfferPresenter. Nothing happens if no presenter was ever stored.
        /// </summary>
        protected override void OnDispose()
        {
            if (_presenter != null)
            {
                _presenter.ViewContainer.DisposeIfNotNull();

                _presenter.BuyClicked -= OnBuyClicked;
                _presenter.Expired -= OnTimerEnded;
                _couponInfoProvider.CouponAppliedAnimationStarted -= _presenter.StartCouponAnimation;
            }
        }
    }
}
