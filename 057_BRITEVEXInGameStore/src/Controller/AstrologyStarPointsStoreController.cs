/*
 * Runs the astrology star-points store on top of the shared EvroTec store controller, fixing its
 * payment page type and currency and adding a price calculator and a limited-offer child
 * controller. After a purchase, SuccessPurchase maps the purchase type to a follow-up page, may
 * hand the popup to the limited-offer controller, publishes a game-mania event and refreshes model
 * and balance. The popup's extra-offer events are wired before that offer is shown, route clicks
 * into BuyExtraPromotion, and are removed when the extra promotion closes; _toolTipNodeId and
 * _extraPromoOptionBought carry tooltip values from the popup to that close.
 */
using System.Threading.Tasks;
using ContentSystem;
using EventBus;
using PaymentPageTemplate.API;
using PaymentPageTemplate.API.Model;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommonViews.Overlays;
using BRITEVEX.InGameStore.Analytics;
using BRITEVEX.InGameStore.Controller;
using BRITEVEX.InGameStore.Model;
using BRITEVEX.InGameStore.Model.Astrology;
using BRITEVEX.InGameStore.View;
using BRITEVEX.InGameStore.View.StarPointsStore;
using BRITEVEX.Payments.API;
using BRITEVEX.Payments.API.Contracts.Service;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.SecondCurrency.API.Enum;
using BRITEVEX.TextValueFormatter;
using SF.Common.Logging;
using XLog;
using SF.Common.View.Communication;
using SF.Common.UI;
using SF.Common.Controllers.Infra;
using BRITEVEX.InGameStore.Model.EvroTec;

namespace BRITEVEX.InGameStore.Controller
{
    public class AstrologyStarPointsStoreController : EvroTecStoreController
    {
        private readonly UIFactory _uiFactory;
        /// <summary>
        /// Created in AddControllerModel; SuccessPurchase calls into it, so the model must have
        /// been added first.
        /// </summary>
        private AstrologyLimitedOfferController _astrologyLimitedOfferController;

        /// <summary>
        /// Built on first use and reused for every later payment flow call.
        /// </summary>
        private IViewContext _paymentFlowViewContext;
        private readonly IObservableViewContext _observableViewContext;
        /// <summary>
        /// Set in ShowInGameStore and null until then, or if the created popup is of another type;
        /// the extra-offer subscriptions dereference it.
        /// </summary>
        private AstrologyStarPointsStorePopup _popup;

        private string _toolTipNodeId;
        /// <summary>
        /// Count shown in the tooltip when the extra promotion closes; stays 0 until the popup
        /// reports a value.
        /// </summary>
        private int _extraPromoOptionBought = 0;

        public AstrologyStarPointsStoreController(IEventBusService eventBusService,
            UIFactory uiFactory,
            InvisibleOverlayFactory overlayFactory,
            IRemoteAssetsHandler assetsHandler,
            ISecondCurrencyBalanceService balanceService,
            IPaymentPageTemplateService paymentPageTemplateService,
            IPaymentFlow paymentFlow,
            ControllerFactory controllerContext,
            AstrologyStarPointsStoreAnalytics storeAnalytics,
            AstrologyTransactionSourceByPurchaseTypeConverter astrologyTransactionSourceByPurchaseTypeConverter,
            IObservableViewContext observableViewContext)
            : base(eventBusService,
                uiFactory,
                overlayFactory,
                assetsHandler,
                balanceService,
                paymentPageTemplateService,
                paymentFlow,
                controllerContext,
                storeAnalytics,
                astrologyTransactionSourceByPurchaseTypeConverter)
        {
            Log = LogManager.Default.GetLogger(nameof(EvroTecStoreController));
            // The base controller uses this builder for the store model and for lowering and
            // restoring its balance around second-currency spends.
            StoreModelBuilder = new AstrologyStarPointsModelBuilder();
            _uiFactory = uiFactory;
            _observableViewContext = observableViewContext;
        }

        protected override void AddControllerModel()
        {
            // Without a store model neither child controller is added, which leaves the
            // limited-offer controller null.
            if (_storeModel == null)
            {
                Log.Error(LogCategory.Feature, "AstrologyStore - storeModel is null");
                return;
            }

            _availablePriceCalculatorController = AddController<AvailablePriceCalculatorController>();
            // No notifyEveryUpdate flag is passed, so the calculator publishes once now and
            // afterwards only answers requests.
            _availablePriceCalculatorController.WithData(_storeModel, GetCurrentCurrency());

            _astrologyLimitedOfferController = AddController<AstrologyLimitedOfferController>();
            _astrologyLimitedOfferController.WithData("astrology");
        }

        protected override async void ShowInGameStore()
        {
            base.ShowInGameStore();
            // The popup is captured only if the controller is still alive, resources loaded and a
            // model exists; the as cast yields null for any other popup type.
            if (IsControllerAlive && _resourcesLoaded && _storeModel != null)
            {
                _popup = _storePopup as AstrologyStarPointsStorePopup;
            }
        }

        protected override async Task<StorePopupBase> CreateStorePopup()
        {
            // ShowInGameStore casts the shown popup back to this type.
            return _uiFactory.Create<AstrologyStarPointsStorePopup>();
        }

        /// <summary>
        /// The main store requests only the astrology points page; gem pages are requested by
        /// SuccessPurchase.
        /// </summary>
        protected override PaymentPageType[] GetPaymentPageTypes()
        {
            return new[] { PaymentPageType.AstrologyPts };
        }

        protected override CurrencyId GetCurrentCurrency()
        {
            return CurrencyId.Black;
        }

        protected override async Task SuccessPurchase(int purchaseType)
        {
            // These defaults apply to any purchase type the switch does not list: points page, no
            // limited offer, no game-mania event.
            var paymentPageType = PaymentPageType.AstrologyPts;
            var transactionType = TransactionSourceType.AstrologyFUNTIMESecondPage;
            var showLimitedOfferPopup = false;
            var shouldShowGM = false;
            var toolTipId = "toolTip_girlCalendarActivated";

            // For example FunTimeGems selects the gems page and shows the limited offer with the
            // default tooltip, GameManiaGems does the same with the GM page and tooltip and also
            // raises the event, and GameManiaFunPoints only raises the event.
            var evroTecPurchaseType = (EvroTecPurchaseTypeEnum)purchaseType;
            switch (evroTecPurchaseType)
            {
                case EvroTecPurchaseTypeEnum.FunTimeGems:
                    paymentPageType = PaymentPageType.AstrologyGems;
                    transactionType = TransactionSourceType.AstrologyFUNTIMESecondPage;
                    showLimitedOfferPopup = true;
                    break;
                case EvroTecPurchaseTypeEnum.GameManiaGems:
                    paymentPageType = PaymentPageType.AstrologyGmGems;
                    transactionType = TransactionSourceType.AstrologyGMSecondPage;
                    showLimitedOfferPopup = true;
                    shouldShowGM = true;
                    toolTipId = "toolTip_girlCalendarActivatedGM";
                    break;
                case EvroTecPurchaseTypeEnum.GameManiaFunPoints:
                    shouldShowGM = true;
                    break;
            }

            if (showLimitedOfferPopup)
            {
                // Handlers are attached before UpgradeOffer shows the dialogue so that clicks
                // inside it reach this controller.
                SubscribeExtraDialogBottons();
                await _astrologyLimitedOfferController.UpgradeOffer(_popup, toolTipId, GetPaymentFlowViewContext(), transactionType, new[] { paymentPageType });
            }

            if (shouldShowGM)
            {
                // The payload is true for a game-mania points purchase and false for game-mania
                // gems.
                _eventBusService.Publish("BRITEVEX.InGameStoreTopic", "BRITEVEX.GameManiaBought", evroTecPurchaseType == EvroTecPurchaseTypeEnum.GameManiaFunPoints);
            }

            // The model refresh and the hard balance sync both wait until the limited-offer flow
            // has returned.
            await UpdateStoreModel(_storeModel);

            await _balanceService.RefreshBalance(BalanceUpdateType.HardSync);
        }

        /// <summary>
        /// Each call adds one handler of each kind and UnSubscribeExtraPromoEvents removes one of
        /// each, so subscribing again before a close stacks handlers and a click fires more than
        /// once.
        /// </summary>
        public void SubscribeExtraDialogBottons()
        {
            _popup.LeftExtraOfferPurchaseButtonClicked += LeftExtraOfferPurchasedButtonClicked;
            _popup.RightExtraOfferPurchaseButtonClicked += RightExtraOfferPurchasedButtonClicked;
            _popup.SetExtraPromotionTooltipValues += SetExtraPromotionToolTipAfterGemsPurchaseValues;
            _popup.CloseExtraPromotion += CloseExtraPromotionPopup;
        }

        private void UnSubscribeExtraPromoEvents()
        {
            _popup.LeftExtraOfferPurchaseButtonClicked -= LeftExtraOfferPurchasedButtonClicked;
            _popup.RightExtraOfferPurchaseButtonClicked -= RightExtraOfferPurchasedButtonClicked;
            _popup.SetExtraPromotionTooltipValues -= SetExtraPromotionToolTipAfterGemsPurchaseValues;
            _popup.CloseExtraPromotion -= CloseExtraPromotionPopup;
        }

        protected override IViewContext GetPaymentFlowViewContext()
        {
            // The child context is tied to StopToken, so payment flows opened in it end with this
            // controller.
            return _paymentFlowViewContext ?? (_paymentFlowViewContext = _observableViewContext.ViewContext.CreateChild(StopToken));
        }

        /// <summary>
        /// Only records the values; CloseExtraPromotionPopup uses them when it shows the tooltip.
        /// </summary>
        private void SetExtraPromotionToolTipAfterGemsPurchaseValues(string toolTipNodeId, int optionsBought)
        {
            _toolTipNodeId = toolTipNodeId;
            _extraPromoOptionBought = optionsBought;
        }

        private void LeftExtraOfferPurchasedButtonClicked(OfferModel extraPromoPurchasedOffer)
        {
            // The left offer is spent under the FUNTIME second-page source with purchase type 2,
            // and the handler detaches itself so later clicks on that button are ignored.
            BuyExtraPromotion(TransactionSourceType.AstrologyFUNTIMESecondPage, 2, extraPromoPurchasedOffer.PaymentOptions);
            _popup.LeftExtraOfferPurchaseButtonClicked -= LeftExtraOfferPurchasedButtonClicked;
        }

        private void RightExtraOfferPurchasedButtonClicked(OfferModel extraPromoPurchasedOffer)
        {
            // The right offer is spent under the GM second-page source with purchase type 5,
            // detaching itself the same way.
            BuyExtraPromotion(TransactionSourceType.AstrologyGMSecondPage, 5, extraPromoPurchasedOffer.PaymentOptions);
            _popup.RightExtraOfferPurchaseButtonClicked -= RightExtraOfferPurchasedButtonClicked;
        }

        private async Task BuyExtraPromotion(TransactionSourceType sourceType, int purchaseType, PaymentPageTemplateOptionModel option)
        {
            // The model balance is lowered before the spend so the popup shows the new amount at
            // once; the failure branch puts it back.
            StoreModelBuilder.DecreaseBalance(_storeModel, option.Cost, option.CurrencyId);

            _popup.UpdateBalanceChange(_storeModel);
            var result = await _paymentFlow.BuyWithSecondCurrencyInViewContext(
                GetPaymentFlowViewContext(),
                option.PageAttributeId,
                option.Cost,
                sourceType,
                option.CurrencyId);

            // If the controller stopped during the spend, neither the success nor the failure
            // branch runs.
            if (!IsControllerAlive)
            {
                return;
            }

            if (result == SecondCurrencySpendingResultType.Success)
            {
                _storeAnalytics.LogPurchaseSuccess(sourceType, option.Cost, option.CurrencyId);
                _wasSuccessfulPurchase = true;
                // The follow-up depends on how the passed type maps in SuccessPurchase's switch.
                await SuccessPurchase(purchaseType);
                // Closing after success shows the tooltip and removes all extra-offer handlers.
                CloseExtraPromotionPopup();
            }
            else
            {
                // Undoes the early deduction, so a cost of 50 taken from 200 returns the balance
                // to 200.
                StoreModelBuilder.IncreaseBalance(_storeModel, option.Cost, option.CurrencyId);
                _storeAnalytics.LogPurchaseFailed(sourceType, result);
                await FailPurchase(purchaseType);
            }
        }

        private void CloseExtraPromotionPopup()
        {
            // Uses the last values the popup reported; if it reported none, the node id is null
            // and the count is 0.
            _popup.ShowGemsToolTip(_toolTipNodeId, _extraPromoOptionBought);
            UnSubscribeExtraPromoEvents();
        }

    }
}
