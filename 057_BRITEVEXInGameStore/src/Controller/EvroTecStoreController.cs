/*
 * Concrete store controller that fills the hooks of StoreControllerBase with one currency, one
 * payment page type, its own popup and EvroTecStoreModelBuilder. After the base builds the store
 * model it adds a child AvailablePriceCalculatorController and publishes what that controller
 * computes. After a successful purchase it first re-fetches the page template into the existing
 * model, then refreshes the balance, then announces two of the purchase types on the store topic.
 * Its view context is reused for the payment flow.
 */
using System.Threading.Tasks;
using EventBus;
using SF.Common.View;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommonViews.Overlays;
using BRITEVEX.InGameStore.Analytics;
using BRITEVEX.InGameStore.Model;
using BRITEVEX.InGameStore.Model.EvroTec;
using BRITEVEX.InGameStore.View;
using BRITEVEX.InGameStore.View.EvroTec;
using BRITEVEX.Payments.API;
using BRITEVEX.Payments.API.Contracts.Service;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.SecondCurrency.API.Enum;
using XLog;

namespace BRITEVEX.InGameStore.Controller {
    /// <summary>
    /// Store that uses the EvroTec_FunPoints page and the Fun currency, and reports the minimum
    /// Fun price on the bus.
    /// </summary>
    public class EvroTecStoreController : StoreControllerBase {
        /// <summary>
        /// Used only by CreateStorePopup; the base class does not take a UI factory.
        /// </summary>
        private readonly UIFactory _uiFactory;
        
        /// <summary>
        /// Null until AddControllerModel runs inside InitStoreModel; CalculateMinPrice reads it
        /// without a null check.
        /// </summary>
        protected AvailablePriceCalculatorController _availablePriceCalculatorController;

        /// <summary>
        /// The base receives a new EvroTecStoreModelBuilder and a logger named after this class, so
        /// model building and error logs go through them.
        /// </summary>
        public EvroTecStoreController(
            IEventBusService eventBusService,
            UIFactory uiFactory,
            InvisibleOverlayFactory overlayFactory,
            IRemoteAssetsHandler assetsHandler,
            ISecondCurrencyBalanceService balanceService,
            PaymentPageTemplate.API.IPaymentPageTemplateService paymentPageTemplateService,
            IPaymentFlow paymentFlow,
            ControllerFactory controllerContext,
            EvroTecStoreAnalytics storeAnalytics,
            EvroTecTransactionSourceByPurchaseTypeConverter transactionSourceByPurchaseTypeConverter)
            : base(eventBusService, overlayFactory, assetsHandler, balanceService, paymentPageTemplateService, paymentFlow, storeAnalytics, transactionSourceByPurchaseTypeConverter,
                new EvroTecStoreModelBuilder(), LogManager.Default.GetLogger(nameof(EvroTecStoreController)), controllerContext) {
            _uiFactory = uiFactory;
        }

        /// <summary>
        /// The base call must finish first because it is what sets _storeModel. The child
        /// controller is added even when the base bailed out, but the price is published only when
        /// a model exists. Each run of this method adds another child controller.
        /// </summary>
        protected override async Task InitStoreModel() {
            await base.InitStoreModel();
            AddControllerModel();
            if (_storeModel != null) {
                CalculateMinPrice(_storeModel.Offers);
            }
        }

        /// <summary>
        /// An override that leaves _availablePriceCalculatorController null makes CalculateMinPrice
        /// throw a NullReferenceException once a model exists.
        /// </summary>
        protected virtual void AddControllerModel() {
            _availablePriceCalculatorController = AddController<AvailablePriceCalculatorController>();
        }

        /// <summary>
        /// The base uses this for one of the two balance entries of a new model and to decide which
        /// balance changes reach the popup; CalculateMinPrice uses it too.
        /// </summary>
        protected override CurrencyId GetCurrentCurrency() {
            return CurrencyId.Fun;
        }

        /// <summary>
        /// GetPageTemplateModel passes this array to the payment page template service on every
        /// fetch, including the refresh after a purchase.
        /// </summary>
        protected override PaymentPageType[] GetPaymentPageTypes() {
            return new[] {PaymentPageType.EvroTec_FunPoints};
        }

        /// <summary>
        /// Receives every PaymentPopupOpened event on the bus. Only GameMania_Fun closes the store,
        /// which also publishes InGameStoreClosed with the current success flag and resets it.
        /// </summary>
        protected override void OnPaymentPopupOpened(PaymentPageType paymentPageType) {
            if (paymentPageType == PaymentPageType.GameMania_Fun) {
                CloseStorePopup();
            }
        }

        /// <summary>
        /// The model is refreshed from the template service before the balance is refreshed, and
        /// the bus event is published only after both awaits finish.
        /// </summary>
        protected override async Task SuccessPurchase(int purchaseType) {
            await UpdateStoreModel(_storeModel);
            await _balanceService.RefreshBalance(BalanceUpdateType.ManualUpdate);

            // The int is cast without validation; a value outside the enum matches neither branch
            // and publishes nothing.
            var gameManiaPurchaseType = (EvroTecPurchaseTypeEnum)purchaseType;
            if (gameManiaPurchaseType == EvroTecPurchaseTypeEnum.GameManiaFunPoints
             || gameManiaPurchaseType == EvroTecPurchaseTypeEnum.GameManiaGems) {
                // The payload is true for GameManiaFunPoints and false for GameManiaGems.
                _eventBusService.Publish("BRITEVEX.InGameStoreTopic", "BRITEVEX.GameManiaBought",
                    gameManiaPurchaseType == EvroTecPurchaseTypeEnum.GameManiaFunPoints);
            }
        }

        /// <summary>
        /// The payment flow is shown in this controller's own ViewContext, not in the locked child
        /// context that holds the store popup.
        /// </summary>
        protected override IViewContext GetPaymentFlowViewContext() {
            return ViewContext;
        }

        protected override async Task<StorePopupBase> CreateStorePopup() {
            return _uiFactory.Create<EvroTecStorePopup>(false);
        }

        /// <summary>
        /// The result is published as a plain double under "BRITEVEX.MinFunPointsPrice" on the
        /// store topic.
        /// </summary>
        private void CalculateMinPrice(System.Collections.Generic.List<OfferModel> storeModelOffers) {
            double funPrice = _availablePriceCalculatorController.CalculateMinPriceByCurrency(storeModelOffers, GetCurrentCurrency());
            _eventBusService.Publish("BRITEVEX.InGameStoreTopic", "BRITEVEX.MinFunPointsPrice", funPrice);
        }
    }
}
