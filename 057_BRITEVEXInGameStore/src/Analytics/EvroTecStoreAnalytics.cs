/*
 * Logs EvroTec store events through SlotomaniaAnalytics and serves as an overridable base, since
 * every IStoreAnalytics member and the label helper are virtual. Each purchase call converts the
 * source type to a label and the cost to a "0.##" string, then passes what the matching ES method
 * returns to LogEvent. On insufficient funds, the two Gems activation sources are replaced by
 * their insufficient-funds source types, which then get the default enum-name label.
 */
namespace BRITEVEX.InGameStore.Analytics
{ 
    using BRITEVEX.Analytics;
    using BRITEVEX.Analytics.EventStreaming.Events;
    using BRITEVEX.Payments.API;
    using BRITEVEX.Payments.API.Model;

    public class EvroTecStoreAnalytics : IStoreAnalytics
    {
        /// <summary>
        /// This field is private, so a subclass that needs the analytics object must store it again
        /// itself.
        /// </summary>
        private readonly SlotomaniaAnalytics _analytics;

        public EvroTecStoreAnalytics(SlotomaniaAnalytics analytics)
        {
            _analytics = analytics;
        }

        public virtual void LogStoreOpened()
        {
            _analytics.LogEvent(ES.Event("EVROTEC_STORE_OPENED"));
        }

        public virtual void LogPurchaseStarted(TransactionSourceType sourceType, double optionCost, CurrencyId optionCurrencyId)
        {
            // An overriding class replaces this whole method, so a change here does not reach
            // AstrologyStarPointsStoreAnalytics.
            _analytics.LogEvent(ES.EvrotecFunStorePurchaseStartedEvent(
                TransactionSourceTypeToString(sourceType), optionCost.ToString("0.##"), optionCurrencyId.ToString()));
        }

        public virtual void LogPurchaseSuccess(TransactionSourceType sourceType, double optionCost, CurrencyId optionCurrencyId)
        {
            _analytics.LogEvent(ES.EvrotecFunStorePurchaseSuccessEvent(
                TransactionSourceTypeToString(sourceType), optionCost.ToString("0.##"), optionCurrencyId.ToString()));
        }

        public virtual void LogPurchaseFailed(TransactionSourceType sourceType, SecondCurrencySpendingResultType paymentResult)
        {
            // The value changes only for InsufficientFunds combined with
            // GameManiaActivationForGems or FunTimeActivationForGems; for example,
            // FunTimeActivationForGems with any other result is logged as "Blonds Have More Fun
            // activation for Gems".
            var sourceTypeParam = sourceType;
            if (paymentResult == SecondCurrencySpendingResultType.InsufficientFunds)
            {
                switch (sourceType)
                {
                    case TransactionSourceType.EvrotecStoreGameManiaActivationForGems:
                        sourceTypeParam = TransactionSourceType.EvrotecStoreGameManiaUpgradeForGemsInsufficientFunds;
                        break;
                    case TransactionSourceType.EvrotecStoreFunTimeActivationForGems:
                        sourceTypeParam = TransactionSourceType.EvrotecStoreFunTimeUpgradeForGemsInsufficientFunds;
                        break;
                }
            }

            _analytics.LogEvent(ES.EvrotecFunStorePurchaseFailedEvent(
                TransactionSourceTypeToString(sourceTypeParam), paymentResult.ToString()));
        }

        /// <summary>
        /// Six EvroTec source types get readable labels; any other value, including an undefined
        /// numeric one, returns ToString(), which gives the enum name or the bare number.
        /// </summary>
        protected virtual string TransactionSourceTypeToString(TransactionSourceType sourceType)
        {
            switch (sourceType)
            {
                case TransactionSourceType.EvrotecStoreGameManiaActivationForGems:
                    return "Game Mania free spins activation for Gems";
                case TransactionSourceType.EvrotecStoreFunTimeActivationForGems:
                    return "Blonds Have More Fun activation for Gems";
                case TransactionSourceType.EvrotecStoreFunTimeActivationForFunPoints:
                    return "Girls activation for Fun Points";
                case TransactionSourceType.EvrotecStoreGameManiaActivationForFunPoints:
                    return "Game Mania activation for Fun Points";
                case TransactionSourceType.EvrotecStoreFunTimeUpgradeForFunPoints:
                    return "Girls upgrade for Fun Points";
                case TransactionSourceType.EvrotecStoreGameManiaUpgradeForFunPoints:
                    return "Game Mania upgrade for Fun Points";
                default:
                    return sourceType.ToString();
            }
        }
    }
}
