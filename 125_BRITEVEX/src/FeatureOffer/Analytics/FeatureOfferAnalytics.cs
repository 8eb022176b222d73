    /*
     * Turns feature-offer moments into event-stream analytics events: impression success or
     * failure, buy or close clicks, and a fired trigger. Every public method builds its event
     * through the ES factory with the category BUSINESS_MONITORING and hands it to LogEvent.
     * LogEvent tags the event with the transaction funnel and then logs it through the shared
     * analytics object.
     */
    using BRITEVEX.Analytics;
    using BRITEVEX.Analytics.EventStreaming.Events;
    using PaymentPageTemplate.API.Model;
    using BRITEVEX.FeatureOffer.API;

    namespace BRITEVEX.FeatureOffer.Analytics
    {
        public class FeatureOfferAnalytics
        {
            private readonly SlotomaniaAnalytics _analytics;

            public FeatureOfferAnalytics(SlotomaniaAnalytics analytics)
            {
                _analytics = analytics;
            }

            public void LogImpressionSuccess(int paymentPageType, string dynamicUiId)
            {
                LogEvent(ES.FeatureOfferImpressionSuccessEvent("BUSINESS_MONITORING", paymentPageType.ToString(), dynamicUiId));
            }

            public void LogImpressionFail(int paymentPageType, string dynamicUiId)
            {
                LogEvent(ES.FeatureOfferImpressionFailEvent("BUSINESS_MONITORING", paymentPageType.ToString(), dynamicUiId));
            }

            public void LogBuyClicked(int paymentPageType, PaymentPageTemplateOptionModel option)
            {
                // The third argument marks the action, "1" for buy here and "0" for close below,
                // where cost and option id go out as empty strings.
                LogEvent(ES.FeatureOfferUserActionEvent("BUSINESS_MONITORING", paymentPageType.ToString(), "1", option.Cost.ToString(), option.OptionId.ToString()));
            }

            public void LogCloseClicked(int paymentPageType)
            {
                LogEvent(ES.FeatureOfferUserActionEvent("BUSINESS_MONITORING", paymentPageType.ToString(), "0", string.Empty, string.Empty));
            }

            public void LogTriggerFired(FeatureOfferType offerType, FeatureOfferTrigger offerTrigger)
            {
                // Enum values are sent as their numeric text, so an offer type whose value is 2 is
                // logged as "2".
                LogEvent(ES.FeatureOfferTriggerFiredEvent("BUSINESS_MONITORING", ((int) offerType).ToString(), ((int) offerTrigger).ToString()));
            }

            private void LogEvent(EventStreaming.EventStreamEvent e)
            {
                _analytics.LogEvent(_analytics
                    .CreateEventBuilder(e)
                    .ApplyFunnel("transaction")
                    .Build());
            }
        }
    }
