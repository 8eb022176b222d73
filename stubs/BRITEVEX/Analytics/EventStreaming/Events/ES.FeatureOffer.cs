// Stand-in for the framework's event-stream events of the feature offers (BRITEVEX.Analytics.EventStreaming.Events.ES).
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        public static EventStreamEvent FeatureOfferImpressionSuccessEvent(string category, string paymentPageType, string dynamicUiId) =>
            Event(nameof(FeatureOfferImpressionSuccessEvent), ("category", category), ("paymentPageType", paymentPageType), ("dynamicUiId", dynamicUiId));

        public static EventStreamEvent FeatureOfferImpressionFailEvent(string category, string paymentPageType, string dynamicUiId) =>
            Event(nameof(FeatureOfferImpressionFailEvent), ("category", category), ("paymentPageType", paymentPageType), ("dynamicUiId", dynamicUiId));

        public static EventStreamEvent FeatureOfferUserActionEvent(string category, string paymentPageType, string action, string cost, string optionId) =>
            Event(nameof(FeatureOfferUserActionEvent), ("category", category), ("paymentPageType", paymentPageType), ("action", action),
                ("cost", cost), ("optionId", optionId));

        public static EventStreamEvent FeatureOfferTriggerFiredEvent(string category, string offerType, string offerTrigger) =>
            Event(nameof(FeatureOfferTriggerFiredEvent), ("category", category), ("offerType", offerType), ("offerTrigger", offerTrigger));

        public static EventStreamEvent PaymentPageHasNotEnoughCurrencyToBuyEvent(string paymentPageType, string paymentPageId, string requiredAmount) =>
            Event(nameof(PaymentPageHasNotEnoughCurrencyToBuyEvent), ("paymentPageType", paymentPageType), ("paymentPageId", paymentPageId),
                ("requiredAmount", requiredAmount));
    }
}
