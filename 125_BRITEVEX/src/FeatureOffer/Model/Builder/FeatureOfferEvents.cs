/*
 * Converts the page type, page id and required amount to strings and passes them to
 * ES.PaymentPageHasNotEnoughCurrencyToBuyEvent, returning the EventStreamEvent it produces.
 */
using EventStreaming;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.Payments.API.Model;

namespace BRITEVEX.FeatureOffer.Model.Builder
{
    public class FeatureOfferEvents
    {
        public static EventStreamEvent PaymentPageHasNotEnoughCurrencyToBuyEvent(PaymentPageType paymentPageType, int paymentPageId, long requiredAmount)
        {
            return ES.PaymentPageHasNotEnoughCurrencyToBuyEvent(paymentPageType.ToString(), paymentPageId.ToString(), requiredAmount.ToString());
        }
    }
}
