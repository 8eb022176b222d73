// Stand-in for the framework's extra-benefits purchase flow (BRITEVEX.Payments.API.Contracts.Benefits.ExtraBenefitsFlow):
// the page comes from the payment system, and its first option is the offer; the box is asked for over the bus
// ("ExtraBenefitsBox"/"ExtraBenefitsBox.SetExtraBenefitsOnView", as the payment pages ask); the impression and the
// cancelling go to the event stream; the offer is bought through the payment flow, which offers the bonus currency when
// the offer has a price in it, else buys with real money over a transaction the payment system opens.
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Analytics;
using BRITEVEX.Payments.API.Analytics;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.ExtraBenefitsBox.Api.Events;
using BRITEVEX.Payments.API.Contracts.Service;
using BRITEVEX.Payments.API.Model;
using EventBus;
using EventStreaming;
using Monosyne.Scene.V3;
using PaymentPageTemplate.API;
using SF.Common.Controllers.Infra;
using BRITEVEX.Payments.API.Model.Result;

namespace BRITEVEX.Payments.API.Contracts.Benefits
{
    public class ExtraBenefitsFlow : IExtraBenefitsFlow
    {
        private readonly IPaymentSystem _paymentSystem;
        private readonly IPaymentFlow _paymentFlow;
        private readonly ICurrencyFormatter _currencyFormatter;
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly SlotomaniaAnalytics _analytics;

        private PaymentPage<object> _page;
        private Option<object> _option;

        public ExtraBenefitsFlow(IPaymentSystem paymentSystem, IPaymentFlow paymentFlow, ICurrencyFormatter currencyFormatter,
            IEventBusPublisher eventBusPublisher, SlotomaniaAnalytics analytics)
        {
            _paymentSystem = paymentSystem;
            _paymentFlow = paymentFlow;
            _currencyFormatter = currencyFormatter;
            _eventBusPublisher = eventBusPublisher;
            _analytics = analytics;
        }

        public string FormattedCostWithCurrencySign =>
            _option == null ? string.Empty : _currencyFormatter.FormatWithSign(_option.cost, _option.currencyId);

        public bool CanBePurchaseWithSlotoBucks => _option?.optionalPrices.ContainsKey(CurrencyId.SlotoBucks) ?? false;

        public string DynamicAssetId => _page?.dynamicAssetId ?? string.Empty;

        public async Task<bool> GetPaymentPage(PaymentPageType pageType, params KeyValuePair<string, string>[] parameters)
        {
            _page = await _paymentSystem.GetPaymentPage<object>(pageType, parameters);
            _option = _page?.options != null && _page.options.Count > 0 ? _page.options[0] : null;
            return _option != null;
        }

        public void TrackImpressionSuccess(string dialogName) =>
            Track(MonetizationDialogImpressionEvents.MonetizationDialogImpressionSuccessEvent(_page?.GetBackgroundUrl() ?? string.Empty,
                _option?.skuData.id.ToString() ?? string.Empty, _option?.cost ?? 0, dialogName));

        public void TrackUserActionCanceled(string dialogName) =>
            Track(MonetizationDialogImpressionEvents.MonetizationDialogUserActionCancelledEvent(_page?.GetBackgroundUrl() ?? string.Empty,
                _option?.skuData.id.ToString() ?? string.Empty, _option?.cost ?? 0, dialogName));

        public void SetupExtraBenefitsBox(ContainerNode container, PaymentPageType pageType)
        {
            if (_option == null)
                return;
            _eventBusPublisher.Publish("ExtraBenefitsBox", "ExtraBenefitsBox.SetExtraBenefitsOnView", new SetExtraBenefitsBoxEventData
            {
                Container = container,
                Benefits = _option.mainBenefits,
                PaymentPageType = pageType,
                AssetId = DynamicAssetId
            });
        }

        public Task<PaymentFlowResult> BuyWithSlotoBucks(IControllerBase controller, TransactionSourceType sourceType, PaymentType paymentType,
            string dialogName)
        {
            if (_option == null)
                return Task.FromResult(new PaymentFlowResult(PaymentFlowStatus.Failed));
            var page = _page;
            var option = _option;
            return _paymentFlow.BuyWithSlotoBucks(controller, option.pageAttributeId, paymentType, option.mobileProductName, option.cost,
                option.optionalPrices,
                () => _paymentSystem.CreateTransaction(paymentType, option.mobileProductName, option.cost, page.pageId, option.optionId,
                    option.pageAttributeId, sourceType));
        }

        private void Track(EventStreamEvent evt) =>
            _analytics.LogEvent(_analytics.CreateEventBuilder(evt).ApplyFunnel("transaction").Build());
    }

    public class ExtraBenefitsFlowModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<ExtraBenefitsFlow>().As<IExtraBenefitsFlow>();
        }
    }
}
