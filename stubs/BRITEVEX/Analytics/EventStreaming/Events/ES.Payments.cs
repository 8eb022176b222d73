// Stand-in for the framework's event-stream events of the payment pages (BRITEVEX.Analytics.EventStreaming.Events.ES).
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        /// <summary>Coins were bought on a payment page, with the purchase's transaction.</summary>
        public static EventStreamEvent MgapPurchasedCoinsEvent(string transactionId) =>
            Event(nameof(MgapPurchasedCoinsEvent), ("transactionId", transactionId));
    }
}
