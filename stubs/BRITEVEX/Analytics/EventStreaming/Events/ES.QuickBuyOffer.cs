// Stand-in for the framework's event-stream events of the quick-buy offer (BRITEVEX.Analytics.EventStreaming.Events.ES).
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        /// <summary>The offer is shown in a slot.</summary>
        public static EventStreamEvent QuickBuyOfferImpressionSuccessEvent(string offerId, string assetId, string sizeFormat, string triggerTime,
            string cost, string coins, string salePercent, string machineId) =>
            Event(nameof(QuickBuyOfferImpressionSuccessEvent), ("offerId", offerId), ("assetId", assetId), ("sizeFormat", sizeFormat),
                ("triggerTime", triggerTime), ("cost", cost), ("coins", coins), ("salePercent", salePercent), ("machineId", machineId));

        /// <summary>The player starts buying the offer.</summary>
        public static EventStreamEvent QuickBuyOfferPurchaseStartedEvent(string offerId, string assetId, string sizeFormat, string triggerTime,
            string cost, string coins, string salePercent, string machineId, string source) =>
            Event(nameof(QuickBuyOfferPurchaseStartedEvent), ("offerId", offerId), ("assetId", assetId), ("sizeFormat", sizeFormat),
                ("triggerTime", triggerTime), ("cost", cost), ("coins", coins), ("salePercent", salePercent), ("machineId", machineId),
                ("source", source));

        /// <summary>A trigger is sent to the personal offers service.</summary>
        public static EventStreamEvent QuickBuyOfferSendTriggerEvent(string offerId, string assetId, string triggerId) =>
            Event(nameof(QuickBuyOfferSendTriggerEvent), ("offerId", offerId), ("assetId", assetId), ("triggerId", triggerId));

        /// <summary>An offer came for a trigger.</summary>
        public static EventStreamEvent QuickBuyOfferReceivedEvent(string offerId, string assetId, string triggerId) =>
            Event(nameof(QuickBuyOfferReceivedEvent), ("offerId", offerId), ("assetId", assetId), ("triggerId", triggerId));
    }
}
