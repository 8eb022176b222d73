// Stand-in for the payments framework's event-stream events of a purchase dialog (BRITEVEX.Payments.API.Analytics): the
// dialog shown (or not), and the player's buying or cancelling, with its background, SKU, cost and the dialog's name.
using System.Globalization;
using BRITEVEX.Analytics.EventStreaming.Events;
using EventStreaming;

namespace BRITEVEX.Payments.API.Analytics
{
    public static class MonetizationDialogImpressionEvents
    {
        public static EventStreamEvent MonetizationDialogImpressionSuccessEvent(string backgroundUrl, string skuId, double cost, string dialogName) =>
            Dialog(nameof(MonetizationDialogImpressionSuccessEvent), backgroundUrl, skuId, cost, dialogName);

        public static EventStreamEvent MonetizationDialogImpressionFailEvent(string backgroundUrl, string skuId, double cost, string dialogName) =>
            Dialog(nameof(MonetizationDialogImpressionFailEvent), backgroundUrl, skuId, cost, dialogName);

        public static EventStreamEvent MonetizationDialogUserActionCompletedEvent(string backgroundUrl, string skuId, double cost, string dialogName) =>
            Dialog(nameof(MonetizationDialogUserActionCompletedEvent), backgroundUrl, skuId, cost, dialogName);

        public static EventStreamEvent MonetizationDialogUserActionCancelledEvent(string backgroundUrl, string skuId, double cost, string dialogName) =>
            Dialog(nameof(MonetizationDialogUserActionCancelledEvent), backgroundUrl, skuId, cost, dialogName);

        private static EventStreamEvent Dialog(string name, string backgroundUrl, string skuId, double cost, string dialogName) =>
            ES.Event(name, ("backgroundUrl", backgroundUrl), ("skuId", skuId), ("cost", cost.ToString(CultureInfo.InvariantCulture)),
                ("dialogName", dialogName ?? string.Empty));
    }
}
