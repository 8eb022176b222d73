/*
 * Logs SlotoHeroes store events through SlotomaniaAnalytics. Each purchase call sends the source
 * type's name, the cost formatted as "0.##" and the currency name, and a failure sends the payment
 * result's name.
 */
namespace BRITEVEX.InGameStore.Analytics
{
    using BRITEVEX.Analytics;
    using BRITEVEX.Analytics.EventStreaming.Events;
    using BRITEVEX.Payments.API;
    using BRITEVEX.Payments.API.Model;

    public class SlotoHeroesStoreAnalytics : IStoreAnalytics
    {
        private readonly SlotomaniaAnalytics _analytics;

        public SlotoHeroesStoreAnalytics(SlotomaniaAnalytics analytics)
        {
            _analytics = analytics;
        }

        public void LogPurchaseStarted(TransactionSourceType sourceType, double optionCost, CurrencyId optionCurrencyId)
        {
            _analytics.LogEvent(ES.SlotoHeroesStorePurchaseStartedEvent(TransactionSourceTypeToString(sourceType),
                optionCost.ToString("0.##"), optionCurrencyId.ToString()));
        }

        public void LogPurchaseSuccess(TransactionSourceType sourceType, double optionCost, CurrencyId optionCurrencyId)
        {
            _analytics.LogEvent(ES.SlotoHeroesStorePurchaseSuccessEvent(TransactionSourceTypeToString(sourceType),
                optionCost.ToString("0.##"), optionCurrencyId.ToString()));
        }

        /// <summary>
        /// Insufficient funds triggers no remapping here, so the source type is labelled exactly as
        /// given.
        /// </summary>
        public void LogPurchaseFailed(TransactionSourceType sourceType, SecondCurrencySpendingResultType paymentResult)
        {
            _analytics.LogEvent(ES.SlotoHeroesStorePurchaseFailedEvent(TransactionSourceTypeToString(sourceType),
                paymentResult.ToString()));
        }

        public void LogStoreOpened()
        {
            _analytics.LogEvent(ES.Event("SLOTO_HEROES_STORE_OPENED"));
        }

        /// <summary>
        /// There are no custom labels, so every source type, including an undefined numeric one, is
        /// sent as ToString() renders it.
        /// </summary>
        private static string TransactionSourceTypeToString(TransactionSourceType sourceType)
        {
            return sourceType.ToString();
        }
    }
}
