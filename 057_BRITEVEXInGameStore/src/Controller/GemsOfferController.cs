/*
 * Runs a gems-priced offer from start to finish and reports the outcome as a GemsOfferStatus.
 * ApplyOffer fetches the payment page under a loading overlay and builds a store model with the
 * current gems balance. It then asks the player through the popup and pays with second currency.
 * If the balance was too low, it refreshes the balance and retries once. Declining sends a
 * ResetPaymentPage request over the event bus. That request is kept in _subscriptions so OnDispose
 * can dispose it. After each await, IsControllerAlive is checked so a disposed controller returns
 * None instead of continuing.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using PaymentPageTemplate.API;
using PaymentPageTemplate.API.Model;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Analytics.Proxy.RealMoneyPayments;
using BRITEVEX.InGameStore.Contracts;
using BRITEVEX.InGameStore.Model;
using BRITEVEX.InGameStore.Model.GemsOffer;
using BRITEVEX.InGameStore.View;
using BRITEVEX.Payments;
using BRITEVEX.Payments.API;
using BRITEVEX.Payments.API.Contracts.Service;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.SecondCurrency.API.Enum;
using XLog;
using PaymentType = BRITEVEX.Analytics.Proxy.RealMoneyPayments.PaymentType;

#endregion

namespace BRITEVEX.InGameStore.Controller
{
    public class GemsOfferController : ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(GemsOfferController));

        private readonly IOverlayFactory _overlayFactory;
        private readonly ISecondCurrencyBalanceService _balanceService;
        private readonly IPaymentPageTemplateService _paymentPageTemplateService;
        private readonly IPaymentFlow _paymentFlow;
        private readonly IEventBusService _eventBusService;

        /// <summary>
        /// Holds event-bus request handles created by DeclineGemsOffer so disposal can dispose any
        /// that are still pending.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        public GemsOfferController(
            IOverlayFactory overlayFactory,
            ISecondCurrencyBalanceService balanceService,
            IPaymentPageTemplateService paymentPageTemplateService,
            IPaymentFlow paymentFlow,
            IEventBusService eventBusService)
        {
            _overlayFactory = overlayFactory;
            _balanceService = balanceService;
            _paymentPageTemplateService = paymentPageTemplateService;
            _paymentFlow = paymentFlow;
            _eventBusService = eventBusService;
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
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
        }

        /// <summary>
        /// Result mapping: None covers a disposed controller, an unusable page and a non-positive
        /// cost. PlayerCanceledOffer covers a declined popup and a balance that is still too low.
        /// Successful covers a completed payment, and Failed covers any other payment result.
        /// </summary>
        public async Task<GemsOfferStatus> ApplyOffer(IGemsOfferPopup gemsOfferPopup, IViewContext viewContext,
            TransactionSourceType transactionSourceType,
            PaymentPageType paymentPageType)
        {
            PaymentPageTemplateModel paymentPageTemplateModel;
            // The overlay is disposed when the using block ends, so it is visible only while the
            // payment page is being fetched.
            using (_overlayFactory.Show(viewContext))
            {
                paymentPageTemplateModel = await _paymentPageTemplateService.GetPaymentPage(
                    new[] {paymentPageType},
                    PaymentPageType.Attempted);

                // Returning from inside the using block still closes the overlay.
                if (!IsControllerAlive)
                {
                    return GemsOfferStatus.None;
                }
            }

            // The Empty sentinel or a page without card holders means there is no offer to show.
            if (paymentPageTemplateModel == PaymentPageTemplateModel.Empty ||
                paymentPageTemplateModel.CardHolders == null ||
                paymentPageTemplateModel.CardHolders.Length == 0)
            {
                return GemsOfferStatus.None;
            }

            // Only the gems balance is supplied, because the offer is priced in gems.
            var balanceByCurrency = new Dictionary<CurrencyId, double>
            {
                {CurrencyId.Gems, _balanceService.GetCurrencyBalance(CurrencyId.Gems)}
            };

            IStoreModel model = new GemsOfferModelBuilder().BuildModel(paymentPageTemplateModel, balanceByCurrency);
            // The option is selected by the RealMany type from the analytics PaymentType alias
            // declared in the usings.
            var gemsDiscountPaymentOption = model.GetPaymentOptionsByType(PaymentType.RealMany);
            var gemCost = gemsDiscountPaymentOption.Cost;
            // A zero or negative cost ends the flow before the popup is shown.
            if (gemCost <= 0)
            {
                return GemsOfferStatus.None;
            }

            if (!await gemsOfferPopup.ShowGemsOffer(gemCost))
            {
                // DeclineGemsOffer is not awaited, so the status returns without waiting for the
                // reset request; that method logs its own errors.
                DeclineGemsOffer(paymentPageType);
                return GemsOfferStatus.PlayerCanceledOffer;
            }

            var paymentResult = await _paymentFlow.BuyWithSecondCurrencyInViewContext(
                viewContext,
                gemsDiscountPaymentOption.PageAttributeId, gemsDiscountPaymentOption.Cost,
                transactionSourceType, gemsDiscountPaymentOption.CurrencyId);

            if (!IsControllerAlive)
            {
                return GemsOfferStatus.None;
            }

            // The cached balance can be stale. After a refresh, the purchase is retried once, and
            // only if the new balance covers the cost. For example, with a cached balance of 50, a
            // cost of 80 and a refreshed balance of 100, the purchase is retried. With a refreshed
            // balance of 60, the first result is kept.
            if (paymentResult == SecondCurrencySpendingResultType.NotEnoughPlayerBalance)
            {
                await _balanceService.RefreshBalance();
                //Use upgrade payment option again
                if (_balanceService.GetCurrencyBalance(CurrencyId.Gems) >= gemsDiscountPaymentOption.Cost)
                {
                    paymentResult = await _paymentFlow.BuyWithSecondCurrencyInViewContext(
                        viewContext,
                        gemsDiscountPaymentOption.PageAttributeId, gemsDiscountPaymentOption.Cost,
                        transactionSourceType, gemsDiscountPaymentOption.CurrencyId);
                }
            }

            switch (paymentResult)
            {
                // A balance that is still too low after the refresh is reported as the player
                // cancelling, not as a failure.
                case SecondCurrencySpendingResultType.NotEnoughPlayerBalance:
                    return GemsOfferStatus.PlayerCanceledOffer;

                case SecondCurrencySpendingResultType.Successful:
                    return GemsOfferStatus.Successful;

                default:
                    break;
            }

            return GemsOfferStatus.Failed;
        }

        /// <summary>
        /// Sends ResetPaymentPage with the page type cast to its int value. It waits for the reply
        /// and logs any exception instead of rethrowing it.
        /// </summary>
        private async Task DeclineGemsOffer(PaymentPageType paymentPageType)
        {
            var resetPaymentPageArgsDto = new ResetPaymentPageArgsDto
            {
                PageTypeId = (int) paymentPageType
            };

            try
            {
                var subscription = _eventBusService.PublishRequest<EventBus.Events.Data.UnitSerializable>(
                    "BRITEVEX.Store", "ResetPaymentPage",
                    resetPaymentPageArgsDto);
                // Added before awaiting, so disposing the controller mid-request also disposes
                // this handle.
                _subscriptions.Add(subscription);
                await subscription.Task;
            }
            catch (Exception e)
            {
                Log.Error("Can not decline GemsOffer correctly", e);
            }
        }
    }
}
