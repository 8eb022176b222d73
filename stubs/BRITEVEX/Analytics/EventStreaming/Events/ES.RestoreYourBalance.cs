// Stand-in for the framework's event-stream events of the restore-your-balance offer (BRITEVEX.Analytics.EventStreaming.Events.ES).
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        /// <summary>The player or the game declined the offer, with the reason's number.</summary>
        public static EventStreamEvent RybOfferDeclineEvent(string declineReason, string paymentPageId, string paymentPageType,
            string offerUuid, string maxBalance, string minThreshold) =>
            Event(nameof(RybOfferDeclineEvent), ("declineReason", declineReason), ("paymentPageId", paymentPageId),
                ("paymentPageType", paymentPageType), ("offerUuid", offerUuid), ("maxBalance", maxBalance), ("minThreshold", minThreshold));
    }
}
