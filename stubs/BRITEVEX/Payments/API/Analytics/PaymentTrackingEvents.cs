// Stand-in for the payments framework's event-stream events of a payment page (BRITEVEX.Payments.API.Analytics): the
// player leaving the page without buying, with its background, SKU, cost and the monitoring stream it goes to.
using System.Globalization;
using BRITEVEX.Analytics.EventStreaming.Events;
using EventStreaming;

namespace BRITEVEX.Payments.API.Analytics
{
    public static class PaymentTrackingEvents
    {
        public static EventStreamEvent PaymentPageUserActionCanceledEvent(string backgroundUrl, string skuId, double cost, string stream) =>
            ES.Event(nameof(PaymentPageUserActionCanceledEvent), ("backgroundUrl", backgroundUrl), ("skuId", skuId),
                ("cost", cost.ToString(CultureInfo.InvariantCulture)), ("stream", stream));
    }
}
