/*
 * Logs Happypaws pet store events directly through SlotomaniaAnalytics, without inheriting any
 * shared logic. Each purchase call labels the source type, formats the cost with "0.##" and passes
 * what the matching ES method returns to LogEvent.
 */
namespace BRITEVEX.InGameStore.Analytics 
{ 
    using BRITEVEX.Analytics;
    using BRITEVEX.Analytics.EventStreaming.Events;
    using BRITEVEX.Payments.API;
    using BRITEVEX.Payments.API.Model;

    public class PetStoreAnalytics : IStoreAnalytics
    {
        private readonly SlotomaniaAnalytics _analytics;

        public PetStoreAnalytics(SlotomaniaAnalytics analytics)
        {
            _analytics = analytics;
        }

        public void LogPurchaseStarted(TransactionSourceType sourceType, double optionCost, CurrencyId optionCurrencyId)
        {
            _analytics.LogEvent(
                ES.HappypawsPetStorePurchaseStartedEvent(
                    TransactionSourceTypeToString(sourceType), optionCost.ToString("0.##"),
                    optionCurrencyId.ToString()));
        }

        public void LogPurchaseSuccess(TransactionSourceType sourceType, double optionCost, CurrencyId optionCurrencyId)
        {
            _analytics.LogEvent(
                ES.HappypawsPetStorePurchaseSuccessEvent(
                    TransactionSourceTypeToString(sourceType), optionCost.ToString("0.##"),
                    optionCurrencyId.ToString()));
        }

        /// <summary>
        /// Unlike the EvroTec and Astrology versions, an insufficient-funds result leaves the
        /// source type unchanged, and the failure is logged with the payment result's enum name.
        /// </summary>
        public void LogPurchaseFailed(TransactionSourceType sourceType, SecondCurrencySpendingResultType paymentResult)
        {
            _analytics.LogEvent(
                ES.HappypawsPetStorePurchaseFailedEvent(TransactionSourceTypeToString(sourceType),
                    paymentResult.ToString()));
        }

        public void LogStoreOpened()
        {
            _analytics.LogEvent(ES.Event("HAPPYPAWS_STORE_OPENED"));
        }

        /// <summary>
        /// Only PetStorePetBoxPurchaseForPetCoins gets a readable label; every other source type,
        /// including other stores' values, is logged by its enum name.
        /// </summary>
        private static string TransactionSourceTypeToString(TransactionSourceType sourceType)
        {
            if (sourceType == TransactionSourceType.PetStorePetBoxPurchaseForPetCoins)
            {
                return "Box purchase for PetCoins";
            }
            else
            {
                return sourceType.ToString();
            }
        }
    }
}
