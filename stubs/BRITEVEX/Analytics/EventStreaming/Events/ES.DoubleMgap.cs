// Stand-in for the framework's event-stream events of the double mini-game after a purchase (047)
// (BRITEVEX.Analytics.EventStreaming.Events.ES): each carries the values its callers give, under their names.
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        public static EventStreamEvent MgapWillShowEvent(string transactionTicket) =>
            Event(nameof(MgapWillShowEvent), ("transactionTicket", transactionTicket));

        public static EventStreamEvent MgapShownEvent(string transactionTicket) =>
            Event(nameof(MgapShownEvent), ("transactionTicket", transactionTicket));

        public static EventStreamEvent MgapCompletedEvent(string transactionTicket) =>
            Event(nameof(MgapCompletedEvent), ("transactionTicket", transactionTicket));

        public static EventStreamEvent MgapCanceledEvent(string transactionTicket) =>
            Event(nameof(MgapCanceledEvent), ("transactionTicket", transactionTicket));

        public static EventStreamEvent MgapRestoreEvent(string transactionTicket) =>
            Event(nameof(MgapRestoreEvent), ("transactionTicket", transactionTicket));

        public static EventStreamEvent MgapImpressionFailEvent(string transactionTicket, string reason) =>
            Event(nameof(MgapImpressionFailEvent), ("transactionTicket", transactionTicket), ("reason", reason));

        public static EventStreamEvent MgapFailedDownloadingResourcesEvent(string transactionTicket) =>
            Event(nameof(MgapFailedDownloadingResourcesEvent), ("transactionTicket", transactionTicket));

        /// <summary>The spin was bought (the purchase's transaction, the action).</summary>
        public static EventStreamEvent MgapUserActionEvent(string transactionId, string action) =>
            Event(nameof(MgapUserActionEvent), ("transactionId", transactionId), ("action", action));

        /// <summary>A spin won: the offer's ticket, the configuration group, the multiplier, the purchase's amount, the win
        /// and the purchase's cost.</summary>
        public static EventStreamEvent MgapGameUserActionEvent(string transactionTicket, string configurationGroupId,
            string winMultiplier, string origTransactionAmount, string winAmount, string origTransactionCost) =>
            Event(nameof(MgapGameUserActionEvent), ("transactionTicket", transactionTicket),
                ("configurationGroupId", configurationGroupId), ("winMultiplier", winMultiplier),
                ("origTransactionAmount", origTransactionAmount), ("winAmount", winAmount),
                ("origTransactionCost", origTransactionCost));
    }
}
