/*
 * Fetches a payment page for the given page types behind an overlay, builds an astrology store
 * model from it plus the current Black currency balance, and then either shows an extra-promotion
 * dialogue with the offers that balance can afford or falls back to a tooltip on the supplied
 * popup. The host controller configures it through WithData and awaits UpgradeOffer after a
 * purchase, while the lifecycle overrides do nothing.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using EventBus;
using PaymentPageTemplate.API;
using PaymentPageTemplate.API.Model;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.InGameStore.Model;
using BRITEVEX.InGameStore.Model.Astrology;
using BRITEVEX.InGameStore.Model.GemsOffer;
using BRITEVEX.InGameStore.View.StarPointsStore;
using BRITEVEX.Payments.API.Contracts.Service;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.SecondCurrency.API;

namespace BRITEVEX.InGameStore.Controller
{
    public class AstrologyLimitedOfferController : ControllerBase
    {
        private readonly IOverlayFactory _overlayFactory;
        private readonly ISecondCurrencyBalanceService _balanceService;
        private readonly IPaymentPageTemplateService _paymentPageTemplateService;
        private string _featureId;

        public AstrologyLimitedOfferController(
            IEventBusService eventBusService,
            IOverlayFactory overlayFactory,
            ISecondCurrencyBalanceService balanceService,
            IPaymentPageTemplateService paymentPageTemplateService,
            IPaymentFlow paymentFlow)
        {
            _overlayFactory = overlayFactory;
            _balanceService = balanceService;
            _paymentPageTemplateService = paymentPageTemplateService;
        }

        public async Task<GemsOfferStatus> UpgradeOffer(AstrologyStarPointsStorePopup extraOffer, string tooltipToShow, IViewContext viewContext, TransactionSourceType transactionSourceType, PaymentPageType[] paymentPageTypes)
        {
            PaymentPageTemplateModel paymentPageTemplateModel;
            // The overlay covers only the page fetch; leaving the using block hides it before any
            // dialogue or tooltip appears.
            using (_overlayFactory.Show(viewContext))
            {
                paymentPageTemplateModel = await _paymentPageTemplateService.GetPaymentPage(paymentPageTypes);

                // The await can outlive the controller, so if it was stopped meanwhile the popup
                // is not touched and None is returned.
                if (!IsControllerAlive)
                {
                    return GemsOfferStatus.None;
                }
            }
            // An empty template, or one without card holders, leaves nothing to offer, so None is
            // returned and the popup is left alone.
            if (paymentPageTemplateModel == PaymentPageTemplateModel.Empty || paymentPageTemplateModel.CardHolders == null || paymentPageTemplateModel.CardHolders.Length == 0)
            {
                return GemsOfferStatus.None;
            }

            // Only the Black balance is supplied, which is the balance the astrology store model
            // reads as its coin balance.
            var balances = new System.Collections.Generic.Dictionary<CurrencyId, double>
            {
                {CurrencyId.Black, _balanceService.GetCurrencyBalance(CurrencyId.Black)}
            };
            // The cast throws InvalidCastException if the builder returns any other model type.
            var storeModel = (AstrologyStarPointsStoreModel)new AstrologyLimitedOfferModelBuilder().BuildModel(paymentPageTemplateModel, balances);
            // Options are the offers costing at most the Black balance; with a balance of 150,
            // offers costing 100 and 150 stay and one costing 200 is dropped.
            var availableOptions = storeModel.GetAvailableExtraPromotionOptions();

            if (availableOptions.Any())
            {
                extraOffer.InitDialogueData(availableOptions);
                // Only the first page type is handed to the dialogue.
                await extraOffer.ShowExtraPromotion(paymentPageTypes.First());
            }
            else
            {
                // The 1 is passed as the options-bought count that the tooltip shows.
                extraOffer.ShowGemsToolTip(tooltipToShow, 1);
            }

            // Both the dialogue path and the tooltip path end here with Failed.
            return GemsOfferStatus.Failed;
        }


        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
        }

        /// <summary>
        /// The host passes "astrology" here right after adding this controller.
        /// </summary>
        public void WithData(string featureId)
        {
            _featureId = featureId;
        }
    }
}
