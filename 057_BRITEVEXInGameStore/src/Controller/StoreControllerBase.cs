/*
 * Shared flow for an in-game store. InitStore waits for remote assets and then fetches a payment
 * page template, from which the builder makes the store model. Show events on the bus open a popup
 * filled from that model, and a purchase click runs a second-currency payment and then updates the
 * model and popup. Subclasses supply the page types, the currency, the popup, the payment view
 * context and the work after a successful purchase. Steps share _storeModel, _storePopup,
 * _resourcesLoaded and _wasSuccessfulPurchase, and most async steps recheck IsControllerAlive
 * after each await.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Core.Utils;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using EventBus.Subscriptions;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using PaymentPageTemplate.API;
using PaymentPageTemplate.API.Model;
using SF.Common.Controllers;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommonViews.Overlays;
using BRITEVEX.InGameStore.Analytics;
using BRITEVEX.InGameStore.Model;
using BRITEVEX.InGameStore.View;
using BRITEVEX.Payments.API;
using BRITEVEX.Payments.API.Contracts.Service;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.SecondCurrency.API.Enum;
using XLog;

namespace BRITEVEX.InGameStore.Controller {
    public abstract class StoreControllerBase : ControllerBase {
        protected readonly IEventBusService _eventBusService;
        protected readonly IOverlayFactory _overlayFactory;
        protected readonly IRemoteAssetsHandler _assetsHandler;
        protected readonly ISecondCurrencyBalanceService _balanceService;
        protected readonly IPaymentPageTemplateService _paymentPageTemplateService;
        protected readonly IPaymentFlow _paymentFlow;
        protected readonly IStoreAnalytics _storeAnalytics;
        protected readonly ITransactionSourceByPurchaseTypeConverter _transactionSourceByPurchaseTypeConverter;

        /// <summary>
        /// Every change to the store model goes through this builder, and the popup also receives
        /// it in InitWithData.
        /// </summary>
        protected StoreModelBuilderBase StoreModelBuilder;
        protected XLog.Logger Log;

        /// <summary>
        /// Used only by AddController&lt;T&gt; to create child controllers.
        /// </summary>
        private readonly ControllerFactory _controllerContext;

        /// <summary>
        /// Set from the result of the asset request; ShowInGameStore does not open the popup until
        /// it is true.
        /// </summary>
        protected bool _resourcesLoaded = false;
        /// <summary>
        /// Set by any successful purchase; CloseStorePopup reports it in InGameStoreClosed and then
        /// clears it, so it covers purchases since the last close.
        /// </summary>
        protected bool _wasSuccessfulPurchase = false;

        protected IStoreModel _storeModel;
        protected StorePopupBase _storePopup;
        private string _storeId;
        /// <summary>
        /// Blocks a second show while CreateStorePopup is still being awaited, when _storePopup is
        /// not yet assigned.
        /// </summary>
        private bool _isCreatingPopup = false;

        protected StoreControllerBase(
            IEventBusService eventBusService,
            IOverlayFactory overlayFactory,
            IRemoteAssetsHandler assetsHandler,
            ISecondCurrencyBalanceService balanceService,
            IPaymentPageTemplateService paymentPageTemplateService,
            IPaymentFlow paymentFlow,
            IStoreAnalytics storeAnalytics,
            ITransactionSourceByPurchaseTypeConverter transactionSourceByPurchaseTypeConverter,
            StoreModelBuilderBase storeModelBuilder,
            XLog.Logger logger,
            ControllerFactory controllerContext) {
            this._eventBusService = eventBusService;
            this._overlayFactory = overlayFactory;
            this._assetsHandler = assetsHandler;
            this._balanceService = balanceService;
            this._paymentPageTemplateService = paymentPageTemplateService;
            this._paymentFlow = paymentFlow;
            this._storeAnalytics = storeAnalytics;
            this._transactionSourceByPurchaseTypeConverter = transactionSourceByPurchaseTypeConverter;
            this.StoreModelBuilder = storeModelBuilder;
            this.Log = logger;
            this._controllerContext = controllerContext;
        }

        /// <summary>
        /// Disposed only in OnDispose, so the show and payment-popup handlers stay attached across
        /// stop and start.
        /// </summary>
        protected readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        protected override void OnInitialize() {
            // The simple show event and the ShowInGameStoreDirectly event both lead to the same
            // handler; the payload of the second is ignored.
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.InGameStoreTopic", "BRITEVEX.ShowInGameStore", ShowInGameStore));
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<UnitSerializable>(
                "BRITEVEX.InGameStore", "ShowInGameStoreDirectly", unit => {
                    ShowInGameStore();
                }));
            _subscriptions.Add(_eventBusService.Subscribe<PaymentPageType>("Payments.Popup", "PaymentPopupOpened", OnPaymentPopupOpened));
        }

        protected override void OnStart() {
            if (!IsControllerAlive) {
                return;
            }
            // Attached here and detached in OnStop, so the model follows balance changes only
            // while the controller runs.
            _balanceService.OnBalanceChanged += OnBalanceChanged;
        }

        protected override void OnStop() {
            // Only unhooks the popup's events; the popup is neither closed nor cleared here.
            UnSubscribePopupEvents();
            _balanceService.OnBalanceChanged -= OnBalanceChanged;
        }

        protected override void OnDispose() {
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
        }

        /// <summary>
        /// The caller cannot await this method, and initDto must not be null. The store can be
        /// shown only after both the asset wait sets _resourcesLoaded and InitStoreModel sets
        /// _storeModel.
        /// </summary>
        public virtual async void InitStore(Contracts.InGameStoreInitDto initDto) {
            _resourcesLoaded = await _assetsHandler.RequestAndWait(initDto.AssetsTag, DisposeToken);
            _storeId = initDto.StoreId;
            if (!IsControllerAlive) {
                return;
            }
            InitStoreModel();
        }

        /// <summary>
        /// Does nothing when the controller died or no usable template came back, and
        /// GetPageTemplateModel has already reported the latter. A null model from the builder
        /// publishes InGameStoreCriticalError. Subclasses call this first and then build on
        /// _storeModel.
        /// </summary>
        protected virtual async Task InitStoreModel() {
            var pageTemplateModel = await GetPageTemplateModel();
            if (!IsControllerAlive || pageTemplateModel == null) {
                return;
            }
            _storeModel = BuildStoreModel(pageTemplateModel);
            if (_storeModel == null) {
                _eventBusService.PublishSimple("BRITEVEX.InGameStoreTopic", "BRITEVEX.InGameStoreCriticalError");
                Log.Error(_storeId + ". PaymentPage bad offers obtained");
            }
        }

        /// <summary>
        /// Returns null silently when the controller died during the fetch. It returns null with a
        /// critical-error event and a log line when the template equals
        /// PaymentPageTemplateModel.Empty or has no card holders; for example, a template whose
        /// CardHolders has length 0 takes that path. UpdateStoreModel also uses this, so a failed
        /// refresh after a purchase reports the same error.
        /// </summary>
        protected async Task<PaymentPageTemplateModel> GetPageTemplateModel() {
            PaymentPageTemplateModel paymentPageTemplateModel =
                await _paymentPageTemplateService.GetPaymentPage(GetPaymentPageTypes());
            if (!IsControllerAlive) {
                return null;
            }
            if (paymentPageTemplateModel == PaymentPageTemplateModel.Empty || paymentPageTemplateModel.CardHolders == null || paymentPageTemplateModel.CardHolders.Length == 0) {
                _eventBusService.PublishSimple("BRITEVEX.InGameStoreTopic", "BRITEVEX.InGameStoreCriticalError");
                Log.Error(_storeId + ". PaymentPageTemplates doesn't obtained from service");
                return null;
            }
            return paymentPageTemplateModel;
        }

        protected abstract PaymentPageType[] GetPaymentPageTypes();

        /// <summary>
        /// Default ignores the event; subclasses decide which page types close the store.
        /// </summary>
        protected virtual void OnPaymentPopupOpened(PaymentPageType paymentPageType) { }

        /// <summary>
        /// A repeated request while a live popup exists or one is being created returns without any
        /// event. A request before assets or model are ready publishes InGameStoreClosed with false
        /// straight away, so listeners still get an answer.
        /// </summary>
        protected virtual async void ShowInGameStore() {
            if ((_storePopup != null && !_storePopup.IsDisposed) || _isCreatingPopup) {
                return;
            }
            if (IsControllerAlive && _resourcesLoaded && (_storeModel != null)) {
                _isCreatingPopup = true;
                try {
                    _storePopup = await CreateStorePopup();
                } finally {
                    // Cleared in finally so a CreateStorePopup that throws does not block later
                    // show requests.
                    _isCreatingPopup = false;
                }
                // When the subclass returns null, nothing is shown and no closed event is sent.
                if (_storePopup != null) {
                    _storePopup.Back += CloseStorePopup;
                    _storePopup.PurchaseButtonClicked += StorePopupOnPurchaseButtonClicked;
                    // Awaited, so this method stays suspended until the modal ends.
                    await CreateAndShowStore();
                }
            } else {
                _eventBusService.Publish("BRITEVEX.InGameStoreTopic", "BRITEVEX.InGameStoreClosed", false);
            }
        }

        protected abstract Task<StorePopupBase> CreateStorePopup();

        /// <summary>
        /// Shows the popup modally in a locked child of ViewContext tied to StopToken. The popup
        /// returned by InitWithData and the lock are both disposed once ShowModal's task ends.
        /// Nothing is shown if the controller died while the lock was awaited.
        /// </summary>
        protected async Task CreateAndShowStore() {
            _storeAnalytics.LogStoreOpened();
            using (IViewContext lockedContext = await ViewContext.CreateChild(StopToken).Lock()) {
                if (!IsControllerAlive) {
                    return;
                }
                using (StorePopupBase storePopup = _storePopup.InitWithData(_storeModel, StoreModelBuilder)) {
                    await lockedContext.ShowModal<Unit,AbstractNode>(storePopup, StopToken);
                }
            }
        }

        /// <summary>
        /// The same purchaseType picks both the payment option and the transaction source.
        /// DoPayment is started without being awaited, so the click handler returns at once.
        /// </summary>
        protected virtual void StorePopupOnPurchaseButtonClicked(int purchaseType) {
            PaymentPageTemplateOptionModel option = _storeModel.GetPaymentOptionsByType(purchaseType);
            TransactionSourceType sourceType = _transactionSourceByPurchaseTypeConverter.GetTransactionSourceType(purchaseType);
            DoPayment(option, sourceType, purchaseType);
        }

        /// <summary>
        /// The model is updated before payment: the purchase is marked started, the cost comes off
        /// the model's balance, and the popup is marked busy. For example, with 500 and a cost of
        /// 200 the popup shows 300 during payment, and a failure adds the 200 back to give 500.
        /// Both outcomes end in UpdateAfterPurchase and a popup that is no longer busy. If the
        /// controller dies during payment, none of this post-payment work runs. Before the await
        /// _storePopup must be non-null; after it, null-conditional calls cover a popup closed
        /// during payment.
        /// </summary>
        private async void DoPayment(
            PaymentPageTemplateOptionModel option,
            TransactionSourceType sourceType,
            int purchaseType) {
            _storeAnalytics.LogPurchaseStarted(sourceType, option.Cost, option.CurrencyId);
            StoreModelBuilder.UpdateAfterPurchaseStarted(_storeModel, purchaseType);
            StoreModelBuilder.DecreaseBalance(_storeModel, option.Cost, option.CurrencyId);

            _storePopup.UpdateState(_storeModel, true);
            _storePopup.UpdateBalanceChange(_storeModel);
            SecondCurrencySpendingResultType status = await _paymentFlow.BuyWithSecondCurrencyInViewContext(
                GetPaymentFlowViewContext(), option.PageAttributeId, option.Cost,
                sourceType, option.CurrencyId, true, true, false);

            if (IsControllerAlive) {
                if (status == SecondCurrencySpendingResultType.Success) {
                    _storeAnalytics.LogPurchaseSuccess(sourceType, option.Cost, option.CurrencyId);
                    _wasSuccessfulPurchase = true;
                    // The flag is set before the subclass work, so a close during SuccessPurchase
                    // still reports the purchase.
                    await SuccessPurchase(purchaseType);
                } else {
                    StoreModelBuilder.IncreaseBalance(_storeModel, option.Cost, option.CurrencyId);
                    _storeAnalytics.LogPurchaseFailed(sourceType, status);
                    Log.Error(string.Format("{0}. Purchase failed with PaymentPageId {1}, PageAttributeId {2}", _storeId,
                        option.PaymentPageId, option.PageAttributeId));
                    await FailPurchase(purchaseType);
                }
                StoreModelBuilder.UpdateAfterPurchase(_storeModel, purchaseType);
                _storePopup?.FinishBuying(purchaseType);
                _storePopup?.UpdateState(_storeModel, false);
            }
        }

        protected abstract Task SuccessPurchase(int purchaseType);

        /// <summary>
        /// Updates the given model object in place from a freshly fetched template; it is skipped
        /// when the controller died or the fetch failed.
        /// </summary>
        protected async Task UpdateStoreModel(IStoreModel storeModel) {
            var pageTemplateModel = await GetPageTemplateModel();
            if (!IsControllerAlive || pageTemplateModel == null) {
                return;
            }
            StoreModelBuilder.UpdateModel(storeModel, pageTemplateModel);
        }

        /// <summary>
        /// Publishes InGameStoreClosed even when no popup is open. The events are unhooked before
        /// the field is cleared because UnSubscribePopupEvents reads _storePopup.
        /// </summary>
        protected void CloseStorePopup() {
            if (_storePopup != null) {
                _storePopup.DoClose(Unit.Nothing);
                UnSubscribePopupEvents();
                _storePopup = null;
            }
            _eventBusService.Publish("BRITEVEX.InGameStoreTopic", "BRITEVEX.InGameStoreClosed", _wasSuccessfulPurchase);
            _wasSuccessfulPurchase = false;
        }

        protected void UnSubscribePopupEvents() {
            if (_storePopup != null) {
                _storePopup.Back -= CloseStorePopup;
                _storePopup.PurchaseButtonClicked -= StorePopupOnPurchaseButtonClicked;
            }
        }

        protected abstract CurrencyId GetCurrentCurrency();

        protected abstract IViewContext GetPaymentFlowViewContext();

        /// <summary>
        /// Default does nothing and returns a completed task.
        /// </summary>
        protected virtual Task FailPurchase(int purchaseType) {
            return TaskUtils.CompletedTask;
        }

        /// <summary>
        /// The model starts with two balance entries. If GetCurrentCurrency returned PrimeCurrency,
        /// the second Add would throw ArgumentException for a duplicate key.
        /// </summary>
        protected virtual IStoreModel BuildStoreModel(PaymentPageTemplateModel pageTemplateModel) {
            var userBalance = new Dictionary<CurrencyId, double> {
                {GetCurrentCurrency(), _balanceService.GetCurrencyBalance(GetCurrentCurrency())},
                {CurrencyId.PrimeCurrency, _balanceService.GetCurrencyBalance(CurrencyId.PrimeCurrency)}
            };
            return StoreModelBuilder.BuildModel(pageTemplateModel, userBalance);
        }

        /// <summary>
        /// Changes in any currency are written into the model, but only the current currency
        /// refreshes the popup. A PrimeCurrency change updates the model without a redraw when it
        /// differs from the current currency.
        /// </summary>
        protected virtual void OnBalanceChanged(double balance, CurrencyId currencyId, BalanceUpdateType updateType) {
            if (!IsControllerAlive || _storeModel == null) {
                return;
            }
            StoreModelBuilder.UpdateBalance(_storeModel, balance, currencyId);
            if (_storePopup != null && currencyId == GetCurrentCurrency()) {
                _storePopup.UpdateBalanceChange(_storeModel);
            }
        }

        /// <summary>
        /// Creates the controller through the factory, builds it and registers it as a child
        /// through the base AddController overload.
        /// </summary>
        protected T AddController<T>() where T : ControllerBase {
            var controller = _controllerContext.CreateEx<T>().Build();
            AddController(controller);
            return controller;
        }
    }
}
