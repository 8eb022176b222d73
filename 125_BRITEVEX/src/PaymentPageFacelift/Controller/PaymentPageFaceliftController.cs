/*
 * Opens a payment page popup and completes with a buy result. On start it registers an event-bus
 * request handler and runs the start sequence. That sequence loads the page model and remote
 * assets on a background task, builds the popup and its presenter, and attaches child controllers
 * for the offer, tutorial, TRS, store bonus and stamp cards. It then adds either a sticky offer or
 * banners and shows the popup. The model, presenter and banner container are set during loading
 * and read by every later step, so that order must hold. After each await the sequence checks
 * IsControllerAlive and completes with EmptyBuyResult if the controller has stopped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Core;
using EventBus;
using EventBus.Extensions;
using EventBus.Request.Subscribe;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Nito.AsyncEx;
using PaymentPageTemplate.API;
using PaymentPageTemplate.API.DynamicIconsContract;
using PaymentPageTemplate.API.Model;
using PaymentPageTemplate.Command;
using PaymentPageTemplate.Model.BenefitAdjuster;
using PaymentPageTemplate.Presenter.CardPresenters;
using PaymentPageTemplate.View;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.Model;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Boosters.API.Model.Boosters;
using BRITEVEX.Boosters.API.Service;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.EventBusExtensions.Params;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Payments.API.Model.Result;
using BRITEVEX.PaymentPageFacelift.API;
using BRITEVEX.PaymentPageFacelift.API.Banner;
using BRITEVEX.PaymentPageFacelift.Command;
using BRITEVEX.PaymentPageFacelift.Contracts;
using BRITEVEX.PaymentPageFacelift.Enum;
using BRITEVEX.PaymentPageFacelift.Presenter;
using BRITEVEX.PaymentPageFacelift.Presenter.Contracts;
using BRITEVEX.PaymentPageFacelift.Presenter.ViewFactory;
using BRITEVEX.PaymentPageFacelift.Provider;
using BRITEVEX.PaymentPageFacelift.Service;
using BRITEVEX.PaymentPageFacelift.View;
using BRITEVEX.PaymentPageFacelift.View.Scroll;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.StampCards.Api.Events;
using UI.View;
using XLog;
using ILog = XLog.ILog;

namespace BRITEVEX.PaymentPageFacelift.Controller
{
    /// <summary>
    /// Completes with EmptyBuyResult when the popup closes, loading fails or the offer controller
    /// reports a purchase; completes with a composed result after a successful card purchase.
    /// </summary>
    public class PaymentPageFaceliftController : ControllerWithResultBase<BuyResultBase>
    {
        /// <summary>
        /// Upper bound on banners handed to the banner controller; e.g. eight banners from the
        /// command are cut to the first six.
        /// </summary>
        private const int MaxBannersAmount = 6;
        protected readonly PaymentPageFaceliftViewFactory ViewFactory;
        private readonly GenericCommandProxy _commandProxy;
        private readonly IControllerFactory _controllerFactory;
        private readonly IPaymentPageSkinProvider _paymentPageSkinProvider;
        /// <summary>
        /// Null until CreatePresenters assigns it, and null again after OnDispose.
        /// </summary>
        protected PaymentPageFaceliftPopupPresenter PaymentPagePopupPresenter;

        private readonly IPaymentPageTemplateService _paymentPageTemplateService;
        private readonly IOverlayFactory _overlayFactory;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly ICommandFactory _commandFactory;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly PaymentPageFaceliftCacheService _cacheService;
        private readonly IPaymentPageFaceliftAnalytics _analytics;
        private readonly IBoostersService _boostersService;
        private readonly IPaymentPageFaceliftControllerProvider _controllerProvider;
        private readonly PaymentPageTemplateBenefitAdjuster _paymentPageTemplateBenefitAdjuster;
        private readonly IEventBusService _eventBusService;

        /// <summary>
        /// Holds the background task that loads the model and builds the popup; its bool tells
        /// StartInternally whether the popup exists.
        /// </summary>
        private Task<bool> _popupCreationTask;

        /// <summary>
        /// Set in InitOfferController; it supplies the sticky offer and is unsubscribed from in
        /// OnStop.
        /// </summary>
        private PaymentPageOfferController _offerController;

        /// <summary>
        /// Set through WithTransactionSourceType before start; it selects the promocode animation
        /// and is passed to the purchase command.
        /// </summary>
        private TransactionSourceType _transactionSourceType;
        /// <summary>
        /// Chooses both the page type requested from the service and the option data given to the
        /// presenter.
        /// </summary>
        private PaymentPageFaceliftEnteringScrollTarget _enteringTarget;

        /// <summary>
        /// Null until loading finishes, and PaymentPageTemplateModel.Empty when loading fails; the
        /// analytics calls and the currency request handler read it.
        /// </summary>
        private PaymentPageTemplateModel _model;

        /// <summary>
        /// Holds the same popup instance as the presenter's source, used as the container for the
        /// sticky offer or banners.
        /// </summary>
        protected IPaymentBannerContainer _paymentBanner;

        /// <summary>
        /// True only once CreatePresenters has assigned both the presenter and the banner
        /// container.
        /// </summary>
        private bool IsPaymentPagePopupPresenterReady => PaymentPagePopupPresenter != null && _paymentBanner != null;

        private List<PaymentPageBannerModel> _banners = new List<PaymentPageBannerModel>();
        /// <summary>
        /// Empty unless WithInAppId is called; it is forwarded unchanged to the purchase command.
        /// </summary>
        private string _inAppId = string.Empty;
        /// <summary>
        /// Request subscriptions made in OnStart; they are disposed and cleared in OnStop.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(PaymentPageFaceliftController));

        /// <summary>
        /// Shared by all instances: snapshot-back showing with a fade coefficient of 0.9.
        /// </summary>
        private static readonly GenericShowingBehavior<AbstractNode> PopupShowingBehavior = ShowingBehaviorHelper.ConfigureFade(ShowingBehaviors<AbstractNode>.SnapshotBackShowingBehavior(), (f) => f.FadeCoefficient = 0.9f);

        public PaymentPageFaceliftController(IPaymentPageTemplateService paymentPageTemplateService, IOverlayFactory overlayFactory, IRemoteAssetsHandler assetsHandler, ICommandFactory commandFactory, IDynamicAssetsService dynamicAssetsService, PaymentPageFaceliftCacheService cacheService, IPaymentPageFaceliftAnalytics analytics, IBoostersService boostersService, IPaymentPageFaceliftControllerProvider controllerProvider, PaymentPageTemplateBenefitAdjuster paymentPageTemplateBenefitAdjuster, IEventBusService eventBusService, PaymentPageFaceliftViewFactory viewFactory, GenericCommandProxy commandProxy, IControllerFactory controllerFactory, IPaymentPageSkinProvider paymentPageSkinProvider)
        {
            _paymentPageTemplateService = paymentPageTemplateService;
            _overlayFactory = overlayFactory;
            _assetsHandler = assetsHandler;
            _commandFactory = commandFactory;
            _dynamicAssetsService = dynamicAssetsService;
            _cacheService = cacheService;
            _analytics = analytics;
            _boostersService = boostersService;
            _controllerProvider = controllerProvider;
            _paymentPageTemplateBenefitAdjuster = paymentPageTemplateBenefitAdjuster;
            _eventBusService = eventBusService;
            ViewFactory = viewFactory;
            _commandProxy = commandProxy;
            _controllerFactory = controllerFactory;
            _paymentPageSkinProvider = paymentPageSkinProvider;
        }

        /// <summary>
        /// An empty tag skips the remote asset request entirely; subclasses override it to make
        /// loading wait for their asset bundle.
        /// </summary>
        protected virtual string RemoteAssetTag => string.Empty;

        public override bool HasFastInitialization => true;

        protected override void OnInitialize()
        {
        }

        /// <summary>
        /// The request handler is registered before loading starts, so requests arriving early see
        /// a null model and get a false result. The start sequence is not awaited, so its outcome
        /// reaches callers only through Complete.
        /// </summary>
        protected override void OnStart()
        {
            _subscriptions.Add(_eventBusService.SubscribeRequest<IsAnyOptionForOptionalCurrencyDto, IsAnyOptionForOptionalCurrencyResult>("BRITEVEX.PaymentPage", "IsAnyOptionForOptionalCurrency", CheckIfExistAnyOptionForOptionalCurrency));

            StartInternally();
        }

        private async Task StartInternally()
        {
            // The overlay covers loading and child controller setup and is removed when the using
            // block ends, before the sticky panel and the popup appear.
            using (_overlayFactory.Show(ViewContext))
            {
                // Task.Run moves model loading, icon updates and popup creation off the calling
                // thread.
                _popupCreationTask = Task.Run(LoadAndCreatePopup);
                bool popupCreated = await _popupCreationTask;

                // An error popup is shown only if the controller is still alive; in both cases the
                // controller completes with an empty result.
                if (!IsControllerAlive || !popupCreated)
                {
                    if (IsControllerAlive)
                    {
                        await ShowErrorPopup();
                    }

                    Complete(EmptyBuyResult.Instance);
                    return;
                }

                // Needs the presenter, so it can only run after popup creation succeeds.
                InitOfferController();
                // Banners stay hidden until TryAddStickyBanner decides to show them.
                _paymentBanner.SetBannerVisible(false);
                await LoadDynamicTitleImage(PaymentPagePopupPresenter, _model.DynamicUi);

                if (!IsControllerAlive)
                {
                    Complete(EmptyBuyResult.Instance);
                    return;
                }

                // Each of these child controllers receives the presenter created above, so they
                // are attached only after the title image step confirms the controller is still
                // alive.
                InitTutorialController();
                InitTrsController();
                InitPaymentPageStoreBonusController();
                InitStampCardController();
            }

            // Success analytics and the opened event fire only after the overlay is gone and every
            // child controller is attached.
            _analytics.LogSuccessEvent(_model);
            _eventBusService.Publish("PaymentPageTopic", "PaymentPageOpened", _model);

            await HandleStickyPanel();

            if (!IsControllerAlive)
            {
                Complete(EmptyBuyResult.Instance);
                return;
            }

            // Resolves when the popup's view context finishes showing it; only then is the closed
            // event published.
            await ShowPopup();

            _eventBusService.PublishSimple("PaymentPageTopic", "PaymentPageClosed");
            Complete(EmptyBuyResult.Instance);
        }

        private void InitOfferController()
        {
            // The offer controller is built around the popup presenter and attached as a child, so
            // it is stopped along with this controller.
            var offerController = _controllerFactory.CreateEx<PaymentPageOfferController, IPaymentPageFaceliftShouldApplyCouponInfoProvider>(PaymentPagePopupPresenter).Build();
            offerController.SetViewContext(ViewContext);
            offerController.OfferBoughtSuccessfully += OnOfferBoughtSuccessfully;
            offerController.OfferExpired += OnOfferExpired;
            AddController(offerController);
            _offerController = offerController;
        }

        /// <summary>
        /// Clears everything in the sticky container and resets the scroll so no space is kept for
        /// a sticky area.
        /// </summary>
        private void OnOfferExpired()
        {
            Log.Info("Removing Payment Page Offer due to it's expiration");
            _paymentBanner.BannerContainer.RemoveAllChildren(ComponentRemoveMode.DetachAndDispose);
            PaymentPagePopupPresenter.SetupScroll(StickyAreaOffsetType.None);
        }

        /// <summary>
        /// A bought sticky offer ends the page with an empty result, not the offer's purchase data.
        /// </summary>
        private void OnOfferBoughtSuccessfully()
        {
            Complete(EmptyBuyResult.Instance);
        }

        /// <summary>
        /// A sticky offer takes priority; banners are tried only when no offer was added.
        /// </summary>
        private async Task HandleStickyPanel()
        {
            if (!IsPaymentPagePopupPresenterReady)
            {
                Log.Error("Unable to handle sticky panel: payment page popup presenter is not ready");
                return;
            }

            if (!IsControllerAlive)
            {
                return;
            }

            var offerAdded = await TryAddStickyOffer();

            if (!IsControllerAlive)
            {
                return;
            }

            if (!offerAdded)
            {
                TryAddStickyBanner();
            }
        }

        /// <summary>
        /// Returns false when the controller has stopped, the offer has no view, or the offer has
        /// expired; otherwise it reserves the offer scroll offset and places the view in the sticky
        /// container.
        /// </summary>
        private async Task<bool> TryAddStickyOffer()
        {
            PaymentPageTemplateCardV2RootPresenter offerPresenter = await _offerController.GetOfferPresenter();

            if (!IsControllerAlive)
            {
                return false;
            }

            if (offerPresenter?.View == null || offerPresenter.IsExpired)
            {
                return false;
            }

            PaymentPagePopupPresenter.SetupScroll(StickyAreaOffsetType.Offer);
            _paymentBanner.BannerContainer.AddChild(offerPresenter.View as AbstractNode);
            return true;
        }

        /// <summary>
        /// Runs as async void, so HandleStickyPanel returns before banners are fetched; every await
        /// is followed by an IsControllerAlive check.
        /// </summary>
        private async void TryAddStickyBanner()
        {
            bool shouldShowBanner = await _commandFactory.Get<CanShowPaymentPageFaceliftBannerCommand>().Execute();

            if (!IsControllerAlive)
            {
                return;
            }

            if (!shouldShowBanner)
            {
                return;
            }

            OperationResult<List<PaymentPageBannerModel>> bannersResult = await _commandFactory.Get<CreatePaymentPageBannerCommand>().Execute(this);

            if (!IsControllerAlive)
            {
                return;
            }

            // A failed command result is treated as an empty list, which ends the method without
            // showing anything.
            _banners = bannersResult.IsCompleted ? bannersResult.Result : new List<PaymentPageBannerModel>();

            if (!_banners.Any())
            {
                return;
            }

            if (_banners.Count > MaxBannersAmount)
            {
                _banners = _banners.Take(MaxBannersAmount).ToList();
            }

            // Makes the container visible, reserves the banner scroll offset, then hands the
            // container and banner list to a child banner controller.
            _paymentBanner.SetBannerVisible(true);
            PaymentPagePopupPresenter.SetupScroll(StickyAreaOffsetType.Banner);
            BannerControllerParameters controllerParameters = new BannerControllerParameters
            {
                Container = _paymentBanner,
                BannerPages = _banners
            };
            PaymentPageBannerController controller = _controllerFactory.CreateEx<PaymentPageBannerController>().Set(c => c.Parameters = controllerParameters).Build();
            AddController(controller);
        }

        /// <summary>
        /// Runs the load steps in order: model, main icons, additional icons, cache update, then
        /// popup. It returns false on an empty model or when the controller stops between steps.
        /// </summary>
        private async Task<bool> LoadAndCreatePopup()
        {
            _model = await LoadModelAndResources();

            if (_model == PaymentPageTemplateModel.Empty || !IsControllerAlive)
            {
                return false;
            }

            await UpdateMainBenefitsIcons(_model);

            if (!IsControllerAlive)
            {
                return false;
            }

            await UpdateAdditionalBenefitsIcons();

            if (!IsControllerAlive)
            {
                return false;
            }

            // The cache is updated only after both icon updates have completed.
            _cacheService.UpdateModel(_model);
            await CreatePopup(_model);
            return true;
        }

        public void WithTransactionSourceType(TransactionSourceType type)
        {
            _transactionSourceType = type;
        }

        public void WithInAppId(string id)
        {
            _inAppId = id;
        }

        public void WithEnteringType(PaymentPageFaceliftEnteringScrollTarget enteringTarget)
        {
            _enteringTarget = enteringTarget;
        }

        /// <summary>
        /// Routes through the command proxy to the contact-support service popup in this
        /// controller's view context.
        /// </summary>
        protected Task ShowErrorPopup()
        {
            return _commandProxy.Execute("ServicePopups", "ContactSupport", new ContactSupportBusCommandParams(ViewContext));
        }

        /// <summary>
        /// Stamp cards are removed, dynamic icons released and request subscriptions disposed
        /// before offer events are detached; the offer controller may be null if start never got
        /// that far.
        /// </summary>
        protected override void OnStop()
        {
            DeinitStampCardController();
            ClearDynamicAssets();
            _subscriptions.DisposeAll();
            _subscriptions.Clear();

            if (_offerController != null)
            {
                _offerController.OfferBoughtSuccessfully -= OnOfferBoughtSuccessfully;
                _offerController.OfferExpired -= OnOfferExpired;
            }
        }

        /// <summary>
        /// Detaches every presenter event attached in CreatePopup and disposes the popup content.
        /// Nulling the presenter makes IsPaymentPagePopupPresenterReady false.
        /// </summary>
        protected override void OnDispose()
        {
            if (PaymentPagePopupPresenter != null)
            {
                PaymentPagePopupPresenter.BuyClicked -= OnBuyClicked;
                PaymentPagePopupPresenter.CloseClicked -= OnCloseClicked;
                PaymentPagePopupPresenter.BenefitsOpened -= OnBenefitsOpened;
                PaymentPagePopupPresenter.PopupContent.Dispose();
                PaymentPagePopupPresenter.EnteringAnimationFinished -= ShowStampCardAnimations;
                PaymentPagePopupPresenter.EnteringAnimationFinished -= PaymentPopupWasShown;
                PaymentPagePopupPresenter = null;
            }
        }

        private async Task<PaymentPageTemplateModel> LoadModelAndResources()
        {
            // The asset request starts before the model fetch so both run at once; an empty tag
            // yields an already completed true task.
            Task<bool> mainAssetsTask = string.IsNullOrEmpty(RemoteAssetTag)
                ? Task.FromResult(true)
                : _assetsHandler.RequestAndWait(RemoteAssetTag, DisposeToken);

            // The Gems target requests gemBannerOffer; every other target requests
            // standardBankOffer.
            PaymentPageType type = _enteringTarget == PaymentPageFaceliftEnteringScrollTarget.Gems ? PaymentPageType.gemBannerOffer : PaymentPageType.standardBankOffer;

            PaymentPageTemplateModel model = await _paymentPageTemplateService.GetPaymentPage(null, type);
            // Keeps only bundles listed in PaymentPageFaceliftSettings.SuportedBundles before the
            // empty check below.
            model = _commandFactory.Get<PaymentPageTemplateFilterSupportedBundlesCommand>().Execute(model, PaymentPageFaceliftSettings.SuportedBundles);

            if (model == PaymentPageTemplateModel.Empty || !IsControllerAlive)
            {
                Log.Warn("Payment page hasn't been shown, wrong model or controller is not alive");
                // No usable model exists here, so the impression failure is logged without one.
                _analytics.LogImpressionFail(null);
                return PaymentPageTemplateModel.Empty;
            }

            bool mainAssetsReady = await mainAssetsTask;

            if (!mainAssetsReady || !IsControllerAlive)
            {
                Log.Warn("Payment page hasn't been shown, because assets aren't ready or controller is not alive");
                _analytics.LogImpressionFail(model);
                return PaymentPageTemplateModel.Empty;
            }

            // Applied only after both the model and the assets are confirmed, limiting key
            // benefits with the KeyBenefitsMax adjuster type.
            _paymentPageTemplateBenefitAdjuster.AdjustKeyBenefitsAmountInModel(PaymentPageTemplateBenefitAdjusterType.KeyBenefitsMax, model);
            return model;
        }

        /// <summary>
        /// Does nothing when the model has no dynamic UI or no presenter exists. The media asset is
        /// fetched on the thread pool with the stop token.
        /// </summary>
        private async Task LoadDynamicTitleImage(PaymentPageFaceliftPopupPresenter presenter, PaymentPageTemplateDynamicUiModel dynamicUi)
        {
            if (dynamicUi == PaymentPageTemplateDynamicUiModel.Empty || presenter == null)
            {
                return;
            }

            Stream stream = await Task.Run(() => _dynamicAssetsService.GetMediaAsset(dynamicUi.AssetId, "titleImage", StopToken));

            if (stream == null)
            {
                Log.Error("Can't load dynamic title image");
                return;
            }

            // The presenter never receives the stream in this case, so it is disposed here.
            if (!IsControllerAlive)
            {
                stream.Dispose();
                return;
            }

            presenter.SetTitleImageStream(stream);
        }

        private void InitPaymentPageStoreBonusController()
        {
            PaymentPageFaceliftStoreBonusController controller = _controllerProvider.CreateStoreBonus(PaymentPagePopupPresenter, ViewContext);
            AddController(controller);
        }

        /// <summary>
        /// Stamp cards are set up through the event bus, passing the presenter and view context id;
        /// DeinitStampCardController publishes the matching removal.
        /// </summary>
        private void InitStampCardController()
        {
            PaymentPageFaceliftStampCardProgressEventData data = new PaymentPageFaceliftStampCardProgressEventData(PaymentPagePopupPresenter, ViewContext.Id);
            _eventBusService.Publish("StampCards", "InitStampsPaymentPageFacelift", data);
        }

        /// <summary>
        /// Attached to EnteringAnimationFinished, so stamp animations start only after the popup's
        /// entering animation.
        /// </summary>
        private void ShowStampCardAnimations()
        {
            _eventBusService.PublishSimple("BRITEVEX.StampCards", "ShowPaymentPageFaceliftStampAnimations");
        }

        private void DeinitStampCardController()
        {
            _eventBusService.PublishSimple("BRITEVEX.StampCards", "RemovePaymentPageFaceliftStamps");
        }

        /// <summary>
        /// Builds the presenters, then configures the presenter: scroll, promocode animation for
        /// the promocode and clearance source types, active boosters, and option data. Event
        /// handlers are attached last.
        /// </summary>
        protected virtual async Task CreatePopup(PaymentPageTemplateModel model)
        {
            await CreatePresenters();

            if (!IsControllerAlive)
            {
                return;
            }

            PaymentPagePopupPresenter.InitScroll();

            if (_transactionSourceType == TransactionSourceType.FaceliftPaymentPageWithPromocode ||
                _transactionSourceType == TransactionSourceType.FaceliftPaymentPageWithClearance)
            {
                PaymentPagePopupPresenter.WithPromocodeAnimation();
            }

            // Only boosters reporting IsActive at this moment are passed in; later activations are
            // not reflected.
            BoosterBase[] activeBoosters = _boostersService.Boosters.GetBoostersList().Where(booster => booster.IsActive()).ToArray();
            PaymentPagePopupPresenter.WithActiveBoosters(activeBoosters);

            PaymentPagePopupPresenter.InitOptionsData(model, _enteringTarget);
            PaymentPagePopupPresenter.BuyClicked += OnBuyClicked;
            PaymentPagePopupPresenter.CloseClicked += OnCloseClicked;
            PaymentPagePopupPresenter.BenefitsOpened += OnBenefitsOpened;
            PaymentPagePopupPresenter.EnteringAnimationFinished += ShowStampCardAnimations;
            PaymentPagePopupPresenter.EnteringAnimationFinished += PaymentPopupWasShown;
        }

        /// <summary>
        /// The current skin creates the popup, and the same popup serves as the banner container
        /// and as the source for the presenter.
        /// </summary>
        protected virtual async Task CreatePresenters()
        {
            PaymentPageFaceliftPopup popup = await _paymentPageSkinProvider.Current.CreatePopup(StopToken);

            if (!IsControllerAlive)
            {
                return;
            }

            popup.PaymentPageFaceliftMain_Show();

            _paymentBanner = popup;
            PaymentPagePopupPresenter = ViewFactory.GetPaymentPagePresenterFor(popup);
        }

        private void InitTutorialController()
        {
            PaymentPageFaceliftTutorialController tutorial = _controllerProvider.CreateTutorial(PaymentPagePopupPresenter, ViewContext);
            AddController(tutorial);
        }

        private void InitTrsController()
        {
            PaymentPageFaceliftTrsController controller = _controllerProvider.CreateTrs(PaymentPagePopupPresenter);
            AddController(controller);
        }

        /// <summary>
        /// Shows the presenter's popup content with the shared fade behavior; StopToken ends the
        /// show when the controller stops.
        /// </summary>
        private Task ShowPopup()
        {
            return ViewContext.Show<Unit, AbstractNode>(PaymentPagePopupPresenter.PopupContent, StopToken, PopupShowingBehavior);
        }

        /// <summary>
        /// Runs as an async void event handler. A failed purchase or an empty composed result is
        /// logged and leaves the page open; a composed result completes the controller only if it
        /// is still alive.
        /// </summary>
        private async void OnBuyClicked(PaymentPageTemplateCardModel card, PaymentPageTemplateOptionModel option, PaymentPageTemplateCardHolderModel holder)
        {
            _analytics.LogBuyClicked(_model, option, holder);
            _eventBusService.Publish("Payments", "PaymentPagePurchaseStarted", card);
            // The purchase command receives this controller, the overlay factory, the chosen
            // option, the transaction source and the in-app id.
            PaymentFlowResult paymentFlowResult = await _commandFactory.Get<PaymentPageTemplatePurchaseCommand>().Execute(this, _overlayFactory, option, _transactionSourceType, _inAppId);

            if (paymentFlowResult.Status != PaymentFlowStatus.Success)
            {
                Log.Error(LogCategory.Payments, "Purchase didn't went through");
                return;
            }

            if (!IsControllerAlive)
            {
                return;
            }

            BuyResultBase buyResult = _commandFactory.Get<PaymentPageTemplateComposeResultCommand>().Execute(paymentFlowResult, card, option);

            if (buyResult == EmptyBuyResult.Instance)
            {
                Log.Error(LogCategory.Payments, "Failed to convert PaymentFlowResult into BuyResult");
                return;
            }

            if (!IsControllerAlive)
            {
                return;
            }

            Complete(buyResult);
        }

        private void OnCloseClicked()
        {
            _analytics.LogCloseClicked(_model);
        }

        private void OnBenefitsOpened(PaymentPageTemplateCardModel card, PaymentPageTemplateCardHolderModel holder)
        {
            _analytics.LogBenefitsOpened(_model, card, holder);
        }

        private Task UpdateAdditionalBenefitsIcons()
        {
            return _commandFactory.Get<ICollectDynamicBenefitAssetsCommand>().Execute(StopToken);
        }

        /// <summary>
        /// Combines every booster icon id with the main benefit icon names for the Low and House
        /// tags. The combined ids are fetched against the model's dynamic UI asset id.
        /// </summary>
        private Task UpdateMainBenefitsIcons(PaymentPageTemplateModel model)
        {
            string[] mainBenefitsIconNames = _commandFactory.Get<GetDynamicMainBenefitIconNamesCommand>().Execute(new[]
            {
                PaymentTag.Low,
                PaymentTag.House
            }, model);

            string[] assetIds = PaymentPageFaceliftDynamicAssetsIds.BoosterIconsTypeMap.Values.Concat(mainBenefitsIconNames).ToArray();
            return _commandFactory.Get<IUpdateDynamicBenefitIconsCommand>().Execute(assetIds, StopToken, model.DynamicUi.AssetId);
        }

        /// <summary>
        /// Releases the icons loaded by the two update commands; called from OnStop.
        /// </summary>
        private void ClearDynamicAssets()
        {
            _commandFactory.Get<IDisposeDynamicBenefitIconsCommand>().Execute();
        }

        private void PaymentPopupWasShown()
        {
            _eventBusService.PublishSimple("BRITEVEX.PaymentPage", "PaymentPageWasOpened");
        }

        /// <summary>
        /// Answers whether any option has an optional price in the requested currency and always
        /// returns this view context id. A null model gives Result false with no prices.
        /// </summary>
        private Task<IsAnyOptionForOptionalCurrencyResult> CheckIfExistAnyOptionForOptionalCurrency(IsAnyOptionForOptionalCurrencyDto dataArg, CancellationTokenSource token)
        {
            IsAnyOptionForOptionalCurrencyResult result = new IsAnyOptionForOptionalCurrencyResult
            {
                Result = false,
                viewContextId = ViewContext.Id
            };
            if (_model == null)
            {
                return Task.FromResult(result);
            }

            // Collects the optional-price dictionaries of all options, across every holder and
            // card, that contain the requested currency.
            Dictionary<CurrencyId, OptionalPrice>[] optionCurrency = _model.CardHolders.SelectMany(holder => holder.Cards).SelectMany(card => card.Options).Select(option => option.OptionalPrices).Where(pair => pair.ContainsKey((CurrencyId)dataArg.currencyId)).ToArray();

            if (optionCurrency.Any())
            {
                // MinPrice covers only matching options, while MinCost below covers every option.
                // For example, optional prices {X:5}, {X:3} and none, with costs 10, 20 and 30,
                // give MinPrice 3, MinCost 10 and Result true.
                result.MinPrice = optionCurrency.Select(dictionary => dictionary[(CurrencyId)dataArg.currencyId].Cost).Min();
                result.Result = true;
            }

            PaymentPageTemplateOptionModel[] options = _model.CardHolders.SelectMany(holder => holder.Cards).SelectMany(card => card.Options).ToArray();

            if (options.Any())
            {
                result.MinCost = options.Select(o => o.Cost).Min();
            }

            return Task.FromResult(result);
        }
    }
}
