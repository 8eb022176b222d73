/*
 * Logs puzzle store events through SlotomaniaAnalytics in the same shape as the pet store
 * analytics: label the source type, format the cost as "0.##", and pass what the matching ES
 * method returns to LogEvent.
 */
namespace BRITEVEX.InGameStore.Analytics
{
    using BRITEVEX.Analytics;
    using BRITEVEX.Analytics.EventStreaming.Events;
    using BRITEVEX.Payments.API;
    using BRITEVEX.Payments.API.Model;

    public class PuzzleStoreAnalytics : IStoreAnalytics
    {
        private readonly SlotomaniaAnalytics _analytics;

        public PuzzleStoreAnalytics(SlotomaniaAnalytics analytics)
        {
            _analytics = analytics;
        }

        public void LogPurchaseStarted(TransactionSourceType sourceType, double optionCost, CurrencyId optionCurrencyId)
        {
            // A cost of 4.5 is sent as "4.5" and 20.0 as "20", and the currency is sent by its
            // enum name.
            _analytics.LogEvent(ES.PuzzleStorePurchaseStartedEvent(TransactionSourceTypeToString(sourceType),
                optionCost.ToString("0.##"), optionCurrencyId.ToString()));
        }

        public void LogPurchaseSuccess(TransactionSourceType sourceType, double optionCost, CurrencyId optionCurrencyId)
        {
            _analytics.LogEvent(ES.PuzzleStorePurchaseSuccessEvent(TransactionSourceTypeToString(sourceType),
                optionCost.ToString("0.##"), optionCurrencyId.ToString()));
        }

        /// <summary>
        /// The failure event carries the payment result's enum name and the source label without
        /// any remapping.
        /// </summary>
        public void LogPurchaseFailed(TransactionSourceType sourceType, SecondCurrencySpendingResultType paymentResult)
        {
            _analytics.LogEvent(ES.PuzzleStorePurchaseFailedEvent(TransactionSourceTypeToString(sourceType),
                paymentResult.ToString()));
        }

        public void LogStoreOpened()
        {
            _analytics.LogEvent(ES.Event("PUZZLE_STORE_OPENED"));
        }

        /// <summary>
        /// Only PuzzleStorePuzzleBoxPurchaseForPuzzleCoins has a custom label; every other value
        /// falls back to ToString().
        /// </summary>
        private static string TransactionSourceTypeToString(TransactionSourceType sourceType)
        {
            if (sourceType == TransactionSourceType.PuzzleStorePuzzleBoxPurchaseForPuzzleCoins)
            {
                return "Box purchase for PuzzleCoins";
            }
            else
            {
                return sourceType.ToString();
            }
        }
    }
}
