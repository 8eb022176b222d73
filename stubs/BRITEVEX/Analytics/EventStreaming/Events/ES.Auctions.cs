// Stand-in for the framework's event-stream events of the auctions (BRITEVEX.Analytics.EventStreaming.Events.ES).
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        /// <summary>An auction flow failed (the flow's name may be null).</summary>
        public static EventStreamEvent AuctionsErrorEvent(string exception, string flowName) =>
            Event(nameof(AuctionsErrorEvent), ("exception", exception), ("flowName", flowName));

        /// <summary>The auction's introduction flow started and ended, for the auction's config.</summary>
        public static EventStreamEvent AuctionsIntroFlowStartedEvent(string configId) =>
            Event(nameof(AuctionsIntroFlowStartedEvent), ("configId", configId));

        public static EventStreamEvent AuctionsIntroFlowEndedEvent(string configId) =>
            Event(nameof(AuctionsIntroFlowEndedEvent), ("configId", configId));
    }
}
